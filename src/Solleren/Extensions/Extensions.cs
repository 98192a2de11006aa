/*
 * Computes a card's HP fraction at a point in a duel animation.
 */
using UnityEngine;
using Solleren.TSS.WebApi;
using Solleren.TSS.RPC;
namespace Solleren.Extensions
{
    internal static class Extensions
    {
        public static float GetHP(this IDuelReportCard cardAndHp, float percetage)
        {
            // Interpolates linearly from StartHp to EndHp and divides by MaxHp: Start 100, End 40,
            // percentage 0.5 gives 70, and with MaxHp 200 the result is 0.35.
            var newHP = (cardAndHp.StartHp - (cardAndHp.StartHp - cardAndHp.EndHp) * percetage);
            return (newHP) / cardAndHp.MaxHp;
        }
    }
}
