using UnityEngine;

    /// <summary>
    /// Plain int codes, so keep each value unique within this class.
    /// </summary>
    public class AttionType_bw {
        public const int GC_Battling = 1;       //战斗界面
        public const int E_FLY_TOP = 2;         //sns 图标往上飞
        public const int E_FLY_DOWN = 3;         //sns 图标往下飞

    }
