/*
 * Carries one run of text with its column, line, left offset and width, plus the highlight
 * descriptor it is drawn with. All values are fixed at construction.
 */
namespace Editortoolbox {
    internal class Segment {
        private string text;
        private int column;
        private int line;
        private float left;
        private float width;
        private HighlightDescriptor hd;
        public Segment()
        {
        }
        public Segment(string text, int column, int line, float left, float width, HighlightDescriptor hd) {
            this.text = text;
            this.column = column;
            this.line = line;
            this.left = left;
            this.width = width;
            this.hd = hd;
        }
        public string Text {
            get { return text; }
        }
        /// <summary>
        /// Counts the characters in Text, unlike the float Width. On a segment built with the
        /// parameterless constructor, text is null and this throws.
        /// </summary>
        public int TextWidth{
            get { return text.Length; }
        }
        public HighlightDescriptor HighlightDescriptor {
            get { return hd; }
        }
        public float Left {
            get { return left; }
        }
        public float Width {
            get { return width; }
        }
        public int Line {
            get { return line; }
        }
    }
}
