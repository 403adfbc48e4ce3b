/*
 * Rewrites game asset data to Korean after CL_AssetManager.Initialize has filled its databases.
 * For every holder in the private databases list, each perk is matched by name and given a new
 * title and description. Each disk's name is swapped and its files are passed to
 * TranslateFileInfo, which can replace a file's name and its text asset with ones held on Plugin.
 * Matching uses exact strings, and any name without a case keeps its English value. The helpers
 * assign fields on the elements taken from the lists and return nothing.
 */
using HarmonyLib;
using System.Collections.Generic;
using System.Reflection;

namespace WKorean.Patches
{
    [HarmonyPatch(typeof(CL_AssetManager))]
    class CL_AssetManagerPatch
    {
        /// <summary>
        /// Runs after Initialize, so the database lists are populated.
        /// </summary>
        [HarmonyPostfix]
        [HarmonyPatch(nameof(CL_AssetManager.Initialize))]
        private static void Initialize_Postfix(CL_AssetManager __instance)
        {
            // databases is private, so it is read by reflection; if the field is not found,
            // nothing is translated.
            var databasesField = typeof(CL_AssetManager).GetField("databases", BindingFlags.NonPublic | BindingFlags.Instance);
            if (databasesField != null)
            {
                var databases = databasesField.GetValue(__instance) as List<CL_AssetManager.WKDatabaseHolder>;
                foreach (CL_AssetManager.WKDatabaseHolder database in databases)
                {
                    // Perks and disks are walked by index, and each element goes to its helper;
                    // the lists are read but never resized.
                    for (int i = 0; i < database.database.perkAssets.Count; i++)
                    {
                        TranslatePerk(database.database.perkAssets[i]);
                    }
                    for (int i = 0; i < database.database.diskData.Count; i++)
                    {
                        TranslateOSFile(database.database.diskData[i]);
                    }
                }
            }
        }

        /// <summary>
        /// Swaps a disk's display name by an exact match on the English name, for example "ERROR"
        /// gets its Korean word, and then hands every file on the disk to TranslateFileInfo.
        /// </summary>
        private static void TranslateOSFile(OS_DiskData diskData)
        {
            switch (diskData.diskName)
            {
                // The string switch is case-sensitive, and each case breaks out of the switch, so
                // the file loop below runs whether or not the name matched.
                case "Biological Backup":
                    diskData.diskName = "생체 백업"; break;
                case "Perks & Upgrades":
                    diskData.diskName = "특전 및 업그레이드"; break;
                case "Untitled File":
                    diskData.diskName = "이름없는 디스크"; break;
                case "Granger Logs":
                    diskData.diskName = "그랜저 로그"; break;
                case "ERROR":
                    diskData.diskName = "오류"; break;
                case "RECOVERY":
                    diskData.diskName = "복구됨"; break;
            }
            // The count check only skips an empty loop; files is still read, so a disk must have a
            // non-null files list here.
            if (diskData.files.Count > 0)
            {
                foreach (OS_Filesystem.FileInfo fileInfo in diskData.files)
                {
                    TranslateFileInfo(fileInfo);
                }
            }
        }

        /// <summary>
        /// Matches on the file's English name. Only DISK_GrangerNotes-01 is renamed. The two
        /// Interlude2 logs keep their names and both receive the same text asset,
        /// Plugin.logdata_abc.
        /// </summary>
        private static void TranslateFileInfo(OS_Filesystem.FileInfo fileInfo)
        {
            switch (fileInfo.name)
            {
                case "DISK_GrangerNotes-01":
                    fileInfo.name = "그레인저 일지";
                    // Name and content are set together, so this file shows the new name alongside
                    // the text from Plugin.sbmailsave_a_abc.
                    fileInfo.textAssetData = Plugin.sbmailsave_a_abc;
                    break;
                case "DISK_Interlude2-AccessLog":
                    fileInfo.textAssetData = Plugin.logdata_abc;
                    break;
                case "DISK_Interlude2-CraneLog":
                    fileInfo.textAssetData = Plugin.logdata_abc;
                    break;
            }
        }

        /// <summary>
        /// Looks up a perk by perk.name, whose values here take the form Perk_T1_ArmoredPlating
        /// rather than the displayed title, and overwrites both title and description. The
        /// descriptions keep TextMeshPro rich text: \n breaks lines, &lt;i&gt; marks the warning
        /// lines, and &lt;color=green&gt; and &lt;color=red&gt; colour the listed effects. A perk
        /// with no matching case keeps its English text.
        /// </summary>
        private static void TranslatePerk(Perk perk)
        {
            // Case order has no effect, because a string switch picks the single matching label,
            // and a repeated label would not compile.
            switch (perk.name)
            {
                case "Perk_T1_ArmoredPlating":
                    perk.title = "장갑판";
                    perk.description = "위험 요소에게 공격당했을 때 손을 덜 놓치게 합니다.\n받는 피해를 절반으로 줄입니다.";
                    break;
                case "Perk_T1_BackStrengtheners":
                    perk.title = "등 근력 강화";
                    perk.description = "아이템 수용량이 3 증가합니다.";
                    break;
                case "Perk_T1_LatissimusOptimization":
                    perk.title = "광배근 최적화";
                    perk.description = "등반 속도가 30% 증가합니다.";
                    break;
                case "Perk_T1_LigamentRestructure":
                    perk.title = "인대 재건";
                    perk.description = "점프 높이가 30% 증가합니다.";
                    break;
                case "Perk_T1_MetabolicStasis":
                    perk.title = "신진대사 정체";
                    perk.description = "아이템의 효과 지속 시간이 증가합니다.";
                    break;
                case "Perk_T1_RegenerativePads":
                    perk.title = "재생 패드";
                    perk.description = "지면에 있을 때 기력을 50% 더 빨리 회복합니다.";
                    break;
                case "Perk_T1_SomaticPainkillers":
                    perk.title = "체세포 진통제";
                    perk.description = "최대 기력이 30% 증가합니다.";
                    break;
                case "Perk_T1_TissueRestoratives":
                    perk.title = "조직 복원제";
                    perk.description = "기력 재생량이 25% 증가합니다.";
                    break;
                case "Perk_T1_VelocityAugments":
                    perk.title = "속도 증강";
                    perk.description = "걷기/달리기 속도가 25% 증가합니다.\n등반 속도가 10% 증가합니다.";
                    break;
                case "Perk_T2_AnomalousBonds":
                    perk.title = "이상 결합";
                    // The italic tag wraps only the warning sentence after the line break, so the
                    // effect line stays in normal style.
                    perk.description = "디스크를 통해 부활할 때 소지한 모든 아이템이 유지됩니다.\n<i>경고: 추출된 델타 물질은 아직 실험 중에 있습니다.</i>";
                    break;
                case "Perk_T2_PulseOrgan":
                    perk.title = "맥박 기관";
                    perk.description = "공중 점프 횟수가 1회 증가합니다.\n<i>경고: 람다 유기체 LDNA는 아직 실험 중에 있습니다.</i>";
                    break;
                case "Perk_T2_ElasticLimbs":
                    perk.title = "신축성 사지";
                    perk.description = "사거리가 50% 증가합니다.\n<i>경고: 람다 유기체 LDNA는 아직 실험 중에 있습니다.</i>";
                    break;
                case "Perk_T2_HeavyStrike":
                    perk.title = "강력한 타격";
                    perk.description = "망치의 피해량이 증가합니다.\n피톤을 한 번에 박을 수 있게 됩니다.";
                    break;
                case "Perk_T2_PheromoneGlands":
                    perk.title = "페로몬 선";
                    perk.description = "바퀴벌레가 당신을 사랑합니다\n<i>경고: 람다 유기체 LDNA는 아직 실험 중에 있습니다.</i>";
                    break;
                case "Perk_T2_RabbitDNA":
                    perk.title = "토끼 DNA";
                    perk.description = "<color=white>웅크린 상태에서 점프하면 멀리 점프할 수 있게 됩니다</color>";
                    break;
                case "Perk_T2_SystemReorganization":
                    perk.title = "시스템 개편";
                    perk.description = "이동 속도, 점프력, 등반 속도 및 기력 재생이 15% 향상됩니다.\n<i>경고: 람다 유기체 LDNA는 아직 실험 중에 있습니다.</i>";
                    break;
                case "Perk_U_T1_EmployeeMotivator":
                    perk.title = "직원용 동기 부여 도구";
                    perk.description = "<color=green>+75% 등반 속도</color>\n<color=red>+25% 매스 속도</color>";
                    break;
                case "Perk_U_T1_EmployeeRetention":
                    perk.title = "직원 유지";
                    // This description separates its lines with \r\n, while the others use \n
                    // alone.
                    perk.description = "<color=green>-50% 매스 속도</color>\r\n<color=red>-20% 등반 속도</color>";
                    break;
                case "Perk_U_T1_FriendsUpstairs":
                    perk.title = "위층의 친구들";
                    // Several descriptions open a <color=red> tag without closing it; TextMeshPro
                    // applies the colour to the rest of the string.
                    perk.description = "이곳이 어디인지는 중요하지 않습니다. 진짜 등반가는 어디서든 변화를 만들죠.\n<color=red>10분 동안 지속됩니다";
                    break;
                case "Perk_U_T1_HangTight":
                    perk.title = "꽉 잡아!";
                    perk.description = "넌 할 수 있어!";
                    break;
                case "Perk_U_T1_MartialPatch":
                    perk.title = "무술 패치";
                    perk.description = "<color=green>+ 망치의 피해량이 증가합니다.\n+ 피톤을 한 번에 박을 수 있게 됩니다.</color>\n<color=red>10분 동안 지속됩니다";
                    break;
                case "Perk_U_T1_MetabolicOverdrive":
                    perk.title = "신진대사 과부하";
                    perk.description = "<color=green>+30% 점프 높이\n+30% 등반 속도</color>\n<color=red>8분 동안 지속됩니다";
                    break;
                case "Perk_U_T1_OnlyClimbing":
                    perk.title = "오직 오르기만";
                    perk.description = "<color=green>+200% 등반 속도\n<color=red>-60% 걷기 속도";
                    break;
                case "Perk_U_T1_RegularPainkillers":
                    perk.title = "일반 진통제";
                    perk.description = "<color=green>기력이 2배로 증가합니다</color>\n<color=red>10분 동안 지속됩니다";
                    break;
                case "Perk_U_T1_SlowAndSteady":
                    perk.title = "느리지만 꾸준히";
                    perk.description = "<color=green>+200% 기력</color>\n<color=red>-25% 속도";
                    break;
                case "Perk_U_T2_BadParent":
                    perk.title = "나쁜 부모";
                    perk.description = "우린 네게 실망했다.";
                    break;
                case "Perk_U_T2_Bulletproof":
                    perk.title = "방탄";
                    perk.description = "<color=green>위험 요소에게 공격당했을 때 손을 놓치지 않게 합니다.\n받는 피해를 절반으로 줄입니다.</color>\n<color=red>15분 동안 지속됩니다";
                    break;
                case "Perk_U_T2_DiskJockey":
                    perk.title = "디스크 조키";
                    perk.description = "도움이 좀 필요할 것 같더라고.";
                    break;
                case "Perk_U_T2_PitonEnthusiast":
                    perk.title = "피톤 애호가";
                    perk.description = "피톤 하나면 충분하지. 철근이 왜 필요하겠어?\n<color=green>피톤을 설치하면 즉시 고정됩니다.</color>\n<color=red>철근? 그게 뭐지?";
                    break;
                case "Perk_U_T2_PulseBladder":
                    perk.title = "맥박 방광";
                    perk.description = "<color=green>공중 점프 횟수가 1회 증가합니다.</color>\n<color=red>공중 점프는 기력을 소모합니다.</color>\n<color=red>일반 점프는 기력을 약간 소모합니다.</color>\n<i>경고: 실험용 LDNA.</i>";
                    break;
                case "Perk_U_T3_PhysicsGraduate":
                    perk.title = "물리학 석사";
                    perk.description = "모든 행동에는 크고 작은 반작용이 따른다";
                    break;
                case "Perk_U_T3_UnstoppableConviction":
                    perk.title = "불굴의 신념";
                    perk.description = "<color=green>+3 공중 점프</color>\n<color=red>6분 동안 지속됩니다";
                    break;
                case "Perk_U_TX_AdoptionDay":
                    perk.title = "입양된 날";
                    perk.description = "세계 최고의 엄마";
                    break;
                case "Perk_U_TX_PeripheralBinding":
                    perk.title = "주변 결합";
                    perk.description = "<color=green>-50% 플레이어 중력</color>\n<color=red>-70% 플레이어 기력</color>\n<color=red>+50% 받는 피해량</color>";
                    break;
                case "Perk_U_TX_TeleporterMalfunction":
                    perk.title = "순간이동기 오작동";
                    perk.description = "삶과 죽음의 경계에 갇힌 순간";
                    break;
            }
        }
    }
}
