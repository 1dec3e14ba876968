/*
 * Customer-specific customization choice; None is 0, so an unset value means no customization.
 */
using System;

namespace LANRERIAIntUtility
{
    public enum LANRERIACustomizationFor
    {
        None = 0,
        Garmero = 1,
        ValviZo_Nepal = 2,
        WelvoRix = 3
    }
}
