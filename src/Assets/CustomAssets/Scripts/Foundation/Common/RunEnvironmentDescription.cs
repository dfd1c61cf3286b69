/*
 * Exposes a static description string whose getter returns String.Empty.
 */
using System;

namespace Assets.CustomAssets.Scripts.Foundation.Common
{
    public static class RunEnvironmentDescription
    {
        public static String RunEnvironmentDescriptionString
        {
            get
            {
                return String.Empty;
            }
        }
    }
}
