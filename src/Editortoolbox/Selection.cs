namespace Editortoolbox {
    /// <summary>
    /// A text range from (StartLine, StartColumn) to (EndLine, EndColumn); empty when both ends
    /// meet.
    /// </summary>
    internal class Selection {
        private int startLine;
        private int startColumn;
        private int endLine;
        private int endColumn;
        public int StartLine {
            get { return startLine; }
            set { startLine = value; }
        }
        public int StartColumn {
            get { return startColumn; }
            set { startColumn = value; }
        }
        public int EndLine {
            get { return endLine; }
            set { endLine = value; }
        }
        public int EndColumn {
            get { return endColumn; }
            set { endColumn = value; }
        }
        public bool IsEmpty {
            get { return startLine == endLine && startColumn == endColumn; }
        }
        /// <summary>
        /// Puts both ends at the given position.
        /// </summary>
        public void Clear(int line, int column) {
            startLine = endLine = line;
            startColumn = endColumn = column;
        }
        /// <summary>
        /// Keeps the start and moves the end onto it.
        /// </summary>
        public void Clear() {
            Clear(startLine, startColumn);
        }
    }
}
