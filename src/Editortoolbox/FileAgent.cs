/*
 * Loads a text file into an in-memory list of lines and lets callers read, replace, insert and
 * remove lines by zero-based index. LoadFile first checks the byte order mark to choose an
 * encoding, then reads every line with it and replaces any previous contents; GetEncoding reports
 * the choice. Both file opens use FileShare.ReadWrite, so a file that another process holds open
 * for writing can still be read.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;

namespace Editortoolbox
{
	/// <summary>
	/// 文件代理。
	/// </summary>
	internal class FileAgent
	{
		private ArrayList lines = new ArrayList();
		private Encoding encoding = Encoding.UTF8;
		
		public FileAgent()
		{
		}

		public FileAgent(string filePath)
		{
			this.LoadFile (filePath);
		}

		public void LoadFile(string filePath)
		{
			this.ResolveEncoding (filePath);
			
			// StreamReader also detects a byte order mark by default, so the chosen encoding
			// mainly decides how files without a BOM are decoded.
			StreamReader sr = new StreamReader (new FileStream (filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite), this.encoding);

			lines.Clear ();
			string tmp = string.Empty;
			while ((tmp = sr.ReadLine ()) != null) {
				lines.Add (tmp);
			}

			sr.Close ();
		}
		
		/// <summary>
		/// Checks up to three leading bytes. Under two bytes means UTF-8. FF FE means little-endian
		/// UTF-16, FE FF big-endian, and EF BB BF UTF-8. Anything else is UTF-8 without a BOM.
		/// </summary>
		private void ResolveEncoding(string filePath)
		{
			FileStream fs = new FileStream (filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
			byte[] Unicode = new byte[3];
			
			int ret = fs.Read (Unicode, 0, 3);
			fs.Close ();

			if (ret < 2) {
				this.encoding = Encoding.UTF8;
				return;
			}
			
			if (Unicode[0] == 0xFF && Unicode[1] == 0xFE)
			{
				this.encoding = Encoding.Unicode;
				return;
			}

			if (Unicode[0] == 0xFE && Unicode[1] == 0xFF) {
				this.encoding = Encoding.BigEndianUnicode;
				return;
			}

			if (Unicode[0] == 0xEF && Unicode[1] == 0xBB && Unicode[2] == 0xBF) {
				this.encoding = Encoding.UTF8;
				return;
			}

			// UTF8Encoding(false) differs from Encoding.UTF8 only in not emitting a BOM, which
			// matters if this encoding is later used for writing.
			this.encoding = new UTF8Encoding (false);
		}

		public Encoding GetEncoding()
		{
			return this.encoding;
		}

		public string[] GetLines(int startIndex, int length)
		{
			int totalIndex = this.lines.Count;
			
			// An out-of-range start, including any start on an empty list, returns an empty array
			// instead of throwing.
			if (startIndex < 0 || startIndex >= totalIndex) {
				return new string[0];
			}
			
			int len = Math.Min (length, totalIndex - startIndex);
			
			string[] lines = new string[len];
			
			for (int i = 0; i < len; i++) {
				lines[i] = (string)this.lines[startIndex + i];
			}
			
			return lines;
		}

		/// <summary>
		/// Unlike GetLines, this indexes the list directly, so an out-of-range index throws
		/// ArgumentOutOfRangeException.
		/// </summary>
		public string GetLine(int index)
		{
			return (string)this.lines[index];
		}

		public int TotalLines
		{
			get {
				return this.lines.Count;
			}
		}

		public void SetLine(int index, string line)
		{
			this.lines[index] = line;
		}

		public void InsertLine(int index, string line)
		{
			this.lines.Insert (index, line);
		}

		public void RemoveLine(int index)
		{
			this.lines.RemoveAt (index);
		}

		public void SetLines(string[] theLines)
		{
			// Replaces the list with a copy of the array, so later changes to the array do not
			// show up here.
			this.lines = new ArrayList(theLines);
		}
	}
}
