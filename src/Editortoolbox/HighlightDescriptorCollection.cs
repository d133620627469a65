using System;
using System.Collections;

namespace Editortoolbox {
    /// <summary>
    /// The highlight rules of a style. WholeWord rules are looked up by word; the others are tried
    /// in the order they were added.
    /// </summary>
    internal class HighlightDescriptorCollection : IEnumerable {
        private ArrayList all = new ArrayList();
        private ArrayList nonWord = new ArrayList();
        public void Add(HighlightDescriptor descriptor) {
            all.Add(descriptor);
            if (descriptor.DescriptorRecognition != DescriptorRecognition.WholeWord) {
                nonWord.Add(descriptor);
            }
        }
        public IEnumerator GetEnumerator() {
            return all.GetEnumerator();
        }
        /// <summary>
        /// Whether some rule starts with exactly this token (the parser asks it for runs of
        /// separators such as "#" or "/*").
        /// </summary>
        public bool ContainsToken(string token) {
            foreach (HighlightDescriptor descriptor in all) {
                if (descriptor.Token == token) {
                    return true;
                }
            }
            return false;
        }
        public bool ContainsWord(string word, bool caseSensitive) {
            return GetWordDescriptor(word, caseSensitive) != null;
        }
        /// <summary>
        /// The WholeWord rule whose token is the word, or null.
        /// </summary>
        public HighlightDescriptor GetWordDescriptor(string word, bool caseSensitive) {
            foreach (HighlightDescriptor descriptor in all) {
                if (descriptor.DescriptorRecognition == DescriptorRecognition.WholeWord
                    && String.Compare(descriptor.Token, word, !caseSensitive) == 0) {
                    return descriptor;
                }
            }
            return null;
        }
        public ArrayList GetNonWordDescriptors() {
            return nonWord;
        }
    }
}
