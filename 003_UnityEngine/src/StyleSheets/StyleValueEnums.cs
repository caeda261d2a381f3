/*
 * Declares two enums: keywords a style value may take, and the kinds of data a style value can
 * hold. Explicit values fix each member's integer, so reordering members leaves the numbers
 * unchanged.
 */
using System;
using UnityEngine;
using UnityEngine.Bindings;

namespace UnityEngine.StyleSheets
{
    [VisibleToOtherModules("UnityEngine.UIElementsModule")]
    public enum StyleValueKeyword
    {
        Inherit = 0,
        Auto = 1,
        Unset = 2,
        True = 3,
        False = 4,
        None = 5
    }

    [VisibleToOtherModules("UnityEngine.UIElementsModule")]
    public enum StyleValueType
    {
        Keyword = 0,
        Float = 1,
        Color = 2,
        ResourcePath = 3,
        Enum = 4,
        String = 5
    }
}
