/*
 * Holds the saved anomaly record. It has a check version, game data, an array of dates,
 * per-anomaly runtime data and a callback that receives an int, plus fixed limits and the current
 * patch version.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace ABN
{
    public class GameAbnormalityData_0925 
    {
        private int _checkVersion;

        public GameData gameData;

        public const int MAX_DATA_COUNT = 30;

        public const int MAX_ABNORMALITY_COUNT = 100;

        public const int CURRENT_PATCH_VERSION = 4;

        public DateTime[] versionDate;

        public AbnormalityRuntimeData[] runtimeDatas;

        public Action<int> onAbnormalityChecked;

        // A slot for each abnormality id, empty until a check registers it.
        public void Init(GameData _gameData)
        {
            this.gameData = _gameData;
            this.runtimeDatas = new AbnormalityRuntimeData[MAX_ABNORMALITY_COUNT];
        }
    }
}
