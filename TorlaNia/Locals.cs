/*
 * Serializable holder for a single configuration path string.
 */
using System;
using System.Windows.Forms;

namespace TorlaNia {
    [Serializable]
    public class Locals {
        public string cconfigPath;
    }
}
