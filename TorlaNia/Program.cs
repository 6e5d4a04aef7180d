/*
 * Declares serializable data holders for pedometer records, plus two plain state classes. EWData
 * and EWData2 each hold a date, an array of per-pedometer structs and nine activity titles. Each
 * of those structs holds nine activity entries and a 721-element step array. The types with the 2
 * suffix match the others field for field, except that their step counts are ushort, which raises
 * the limit from 32767 to 65535. The only code is in constructors, so callers fill the fields
 * directly.
 */
using System;
using System.Windows.Forms;
using TorlaNia;

namespace TorlaNia {
    internal class Pedometer {
        public int pedHandle;
        public bool active;
        public bool present;
        public bool ticked;
    }
    [Serializable]
    class activity {
        public string actName;
        /// <summary>
        /// Signed 16-bit, so a count above 32767 cannot be stored here; activity2 uses ushort
        /// instead.
        /// </summary>
        public short steps;
        public short aStart;
        public short aEnd;
        public DateTime dStart;
        public DateTime dEnd;
    }
    [Serializable]
    class activity2 {
        public string actName;
        public ushort steps;
        public short aStart;
        public short aEnd;
        public DateTime dStart;
        public DateTime dEnd;
    }
    [Serializable]
    class EWStruct {
        public int pedID;
        public string pedName;
        public short pedStride;
        public activity[] pedActs;
        public short[] wStep;
        public string pedTitle;
        /// <summary>
        /// Fills all nine activity slots with new objects, so indexes 0 to 8 are never null after
        /// construction.
        /// </summary>
        public EWStruct() {
            pedActs = new activity[9];
            for (int a = 0; a < 9; a++) {
                pedActs[a] = new activity();
            }
            wStep = new short[721];
            pedTitle = "";
        }
    }
    [Serializable]
    class EWStruct2 {
        public int pedID;
        public string pedName;
        public short pedStride;
        public activity2[] pedActs;
        public ushort[] wStep;
        public string pedTitle;
        public EWStruct2() {
            pedActs = new activity2[9];
            for (int a = 0; a < 9; a++) {
                pedActs[a] = new activity2();
            }
            wStep = new ushort[721];
            pedTitle = "";
        }
    }
    [Serializable]
    class EWData {
        public DateTime date;
        public EWStruct[] peds;
        public string[] actTitles;

        public EWData(int size) {
            // Only the array is allocated; its size entries stay null until the caller assigns
            // each EWStruct.
            peds = new EWStruct[size];
            date = DateTime.Today;
            actTitles = new string[9];
            for (int a = 0; a < 9; a++) { actTitles[a] = ""; }
        }
    }
    [Serializable]
    class EWData2 {
        public DateTime date;
        public EWStruct2[] peds;
        public string[] actTitles;

        public EWData2(int size) {
            peds = new EWStruct2[size];
            date = DateTime.Today;
            actTitles = new string[9];
            for (int a = 0; a < 9; a++) { actTitles[a] = ""; }
        }
    }
    class Retry {
        public int pHandle;
        public int function;
        public int para1;
        public string para2;
        public int count;
        public Retry(int handle, int fn, int p1, string p2, int cnt) {
            pHandle = handle; function = fn; para1 = p1; para2 = p2; count = cnt;
        }
    }
}
