/*
 * Adds a Type extension that is true when a type equals a base type or derives from it.
 */
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTweenAnimationExtensions
    {
        public static bool IsSameOrSubclassOf(this System.Type t, System.Type tBase)
        {
            return t.IsSubclassOf(tBase) || t == tBase;
        }
    }
}
