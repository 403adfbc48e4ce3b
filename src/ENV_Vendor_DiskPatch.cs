/*
 * Postfixes on the disk vendor's Start, Purchase and CheckRoaches rewrite its cost text after each
 * of these methods has set it. The English "Cost" and "Bank" labels are replaced with Korean ones.
 * An exact thank-you message is replaced as a whole with its Korean line. All three patches edit
 * the same private costText field through Harmony's triple-underscore field injection.
 */
using HarmonyLib;
using UnityEngine;
using TMPro;

namespace WKorean.Patches
{
    [HarmonyPatch(typeof(ENV_Vendor_Disk))]
    class ENV_Vendor_DiskPatch
    {
        [HarmonyPostfix]
        [HarmonyPatch("Start")]
        static void Start_Postfix(ref TMP_Text ___costText)
        {
            // The size tag opened here is not closed, so TextMeshPro renders everything after the
            // label at 0.7 size.
            ___costText.text = ___costText.text.Replace("Cost", "<size=0.7>가격");
            ___costText.text = ___costText.text.Replace("Bank", "잔액");
        }

        [HarmonyPostfix]
        [HarmonyPatch("Purchase")]
        static void Purchase_Postfix(ref TMP_Text ___costText)
        {
            // Exact string match only; any other text, including a thank-you line with extra
            // characters, falls to the label swaps instead.
            if (___costText.text == "THANK YOU FOR YOUR PURCHASE")
            {
                ___costText.text = "<size=1>구매해 주셔서 감사합니다</size>";
            }
            else
            {
                ___costText.text = ___costText.text.Replace("Cost", "<size=0.7>가격");
                ___costText.text = ___costText.text.Replace("Bank", "잔액");
            }
        }

        [HarmonyPostfix]
        [HarmonyPatch("CheckRoaches")]
        static void CheckRoaches_Postfix(ref TMP_Text ___costText)
        {
            if (___costText.text == "THANK YOU FOR YOUR PURCHASE")
            {
                ___costText.text = "<size=1>구매해 주셔서 감사합니다</size>";
            }
            // These swaps run even after the thank-you replacement, but they find nothing to
            // change because the Korean line contains neither English word.
            ___costText.text = ___costText.text.Replace("Cost", "<size=0.7>가격");
            ___costText.text = ___costText.text.Replace("Bank", "잔액");
        }
    }
}
