namespace Editortoolbox {
    /// <summary>
    /// One undo or redo step: a copy of all lines and the caret at that time.
    /// </summary>
    internal class UndoInfo {
        private string[] text;
        private Caret caret;
        public UndoInfo(string[] text, Caret caret) {
            this.text = text;
            this.caret = caret;
        }
        public string[] Text {
            get { return text; }
        }
        public Caret Caret {
            get { return caret; }
        }
    }
}
