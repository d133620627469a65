/*
 * A MemoryStream whose Write decodes each written byte range as UTF-8 and appends the result to a
 * string field instead of storing the bytes.
 */
using System.IO;
using System.Text;
using IronPython.Hosting;
using IronPython.Runtime;
using Microsoft.Scripting;
using System.Windows.Forms;

namespace Editortoolbox {
    class PythonStream : MemoryStream {

        string pythonoutput;
        public PythonStream(string textbox) {
            pythonoutput = textbox;
        }
        public override void Write(byte[] buffer, int offset, int count) {
            pythonoutput += Encoding.UTF8.GetString(buffer, offset, count);
        }
    } 
}
