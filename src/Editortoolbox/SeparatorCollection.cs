namespace Editortoolbox {
    /// <summary>
    /// The characters that end a word. Space and tab are always in it.
    /// </summary>
    internal class SeparatorCollection {
        private string chars = " \t";
        public void Add(char separator) {
            if (!Contains(separator)) {
                chars += separator;
            }
        }
        public bool Contains(char separator) {
            return chars.IndexOf(separator) != -1;
        }
        public char[] GetAsCharArray() {
            return chars.ToCharArray();
        }
    }
}
