/*
 * Holds the teacher's choices in one serializable class: allow flags that setOptions uses to show
 * or hide chart types and options, val flags, colours, a background picture, the default stride,
 * the data path and the activity names.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TorlaNia {
    /// <summary>
    /// The teacher's choices, saved to ewcfg.dat in the configuration folder.
    /// </summary>
    [Serializable]
    public class Settings {
        public bool allowPie, allowVBar, allowHBar, allowLine, allowTable;
        public bool allowAverage, allowAxes, allowLabels, allowUnits, allowThin, allowTitle;
        public bool valAverage, valAxes, valLabels, valTitle, valHThin, valVThin, valLThin;
        public bool enableTips, allowColours, allowExport, allowScreenshot, deleteOldData;
        public short defaultStride;
        public Color backcolour;
        public Image background;
        public string dataPath;
        public Color colActivity, colAxes, colChart;
        /// <summary>
        /// Starts as an empty list rather than null, so a new Settings can take names at once.
        /// </summary>
        public List<string> actNames = new List<string>();
    }
}
