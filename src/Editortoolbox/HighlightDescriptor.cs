using System.Drawing;

namespace Editortoolbox {
    /// <summary>
    /// One highlight rule: the token that starts it, how far it reaches (DescriptorType), how the
    /// token is matched (DescriptorRecognition), and the colour and font it is painted in.
    /// CloseToken and EscapeToken are used by ToCloseToken rules only.
    /// </summary>
    internal class HighlightDescriptor {
        private string token;
        private string closeToken;
        private string escapeToken;
        private Color color;
        private Font font;
        private DescriptorType descriptorType;
        private DescriptorRecognition descriptorRecognition;
        public HighlightDescriptor(string token, string closeToken, string escapeToken, Color color, Font font, DescriptorType descriptorType, DescriptorRecognition descriptorRecognition) {
            this.token = token;
            this.closeToken = closeToken;
            this.escapeToken = escapeToken;
            this.color = color;
            this.font = font;
            this.descriptorType = descriptorType;
            this.descriptorRecognition = descriptorRecognition;
        }
        public string Token {
            get { return token; }
        }
        public string CloseToken {
            get { return closeToken; }
        }
        public string EscapeToken {
            get { return escapeToken; }
        }
        public Color Color {
            get { return color; }
        }
        public Font Font {
            get { return font; }
        }
        public DescriptorType DescriptorType {
            get { return descriptorType; }
        }
        public DescriptorRecognition DescriptorRecognition {
            get { return descriptorRecognition; }
        }
    }
}
