/*
 * Holds one autocomplete entry: a label, a tooltip and an image index, all fixed at construction
 * and read back through getters. Items sort by label, and ToString returns the label so a list
 * control can display it.
 */
using System;

namespace Editortoolbox {
    public class AutoCompleteItem : IComparable {
        private string label = string.Empty;
        private string tooltip = string.Empty;
        /// <summary>
        /// Stays -1 when the parameterless constructor is used.
        /// </summary>
        private int imageIndex = -1;

        #region Constructors
        public AutoCompleteItem() {
        }

        public AutoCompleteItem(string label, string tooltip, int imageIndex) {
            this.label = label;
            this.tooltip = tooltip;
            this.imageIndex = imageIndex;
        }
        #endregion

        #region Properties
        public int ImageIndex {
            get { return imageIndex; }
        }

        public string Label {
            get { return label; }
        }

        public string Tooltip {
            get { return tooltip; }
        }
        #endregion

        #region Methods
        public override string ToString() {
            return label;
        }

        /// <summary>
        /// Compares labels with culture-sensitive string comparison; any object that is not an
        /// AutoCompleteItem, including null, compares as equal (0).
        /// </summary>
        public int CompareTo(object obj) {
            if (obj is AutoCompleteItem) {
                return label.CompareTo(((AutoCompleteItem)obj).Label);
            } else {
                return 0;
            }
        }
        #endregion
    }
}
