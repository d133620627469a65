namespace Editortoolbox {
    /// <summary>
    /// Caret position as zero-based line and column. Line may equal the line count (the virtual
    /// empty line past the end); Line -1000 marks a text-replacement undo entry.
    /// </summary>
    internal class Caret {
        private int line;
        private int column;
        public int Line {
            get { return line; }
            set { line = value; }
        }
        public int Column {
            get { return column; }
            set { column = value; }
        }
    }
}
