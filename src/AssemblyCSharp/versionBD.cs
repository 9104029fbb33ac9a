using SQLite4Unity3d;
using UnityEngine;
#if !UNITY_EDITOR
#endif

namespace AssemblyCSharp
{
    public static class versionBD
    {
        public const string BD_VERSION = "1.db";

    }

}
