/*
 * Converts the paragraphs of a .docx into LaTeX, styles becoming the options file's commands.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text.RegularExpressions;
using System.Xml;
using WordToLatex.Lib.Class;

namespace WordToLatex.Lib
{
	/// <summary>
	/// Turns a .docx into a LaTeX article. Init loads the options XML and the zip's
	/// word/document.xml, both resolved against a base path, and Convert must follow it. Convert
	/// writes one block per w:p paragraph. Breaked is checked between paragraphs to stop early.
	/// </summary>
	public static class WLConvertor
	{
		public static ILog Log;
		public static volatile bool Breaked;
		static string _outputFile;
		static XmlDocument _options = new XmlDocument(), _document = new XmlDocument();
		static ZipArchive _archive;

		public static void Init(string inputFile, string outputFile, string optionsFile, string path)
		{
			_outputFile = Path.Combine(path, outputFile);
			try
			{
				_options.Load(Path.Combine(path, optionsFile));
			}
			catch (Exception e)
			{
				throw new WLErrorException("Cannot read options " + optionsFile + ": " + e.Message);
			}
			try
			{
				_archive = ZipFile.OpenRead(Path.Combine(path, inputFile));
				_document.Load(_archive.GetEntry("word/document.xml").Open());
			}
			catch (Exception e)
			{
				throw new WLFatalErrorException("Cannot open " + inputFile + ": " + e.Message);
			}
		}

		public static void Convert()
		{
			Log.Write("Converting to " + _outputFile);
			using (StreamWriter writer = new StreamWriter(_outputFile))
			{
				writer.WriteLine("\\documentclass{article}\n\\begin{document}");
				foreach (XmlElement paragraph in _document.GetElementsByTagName("w:p"))
				{
					if (Breaked)
						return;
					// Escapes LaTeX specials. A backslash becomes \textbackslash{}, and every
					// other special gets a leading backslash. ^ and ~ also get {}, so they print
					// as characters rather than accents. For example, "50% a^b" becomes "50\%
					// a\^{}b".
					string text = Regex.Replace(paragraph.InnerText, @"[\\{}$&#%_^~]", m => m.Value == "\\"
						? @"\textbackslash{}" : "\\" + m.Value + ("^~".Contains(m.Value) ? "{}" : ""));
					XmlElement style = paragraph["w:pPr"]?["w:pStyle"];
					// The paragraph's style id names a child of the options root. With style
					// Heading1 and <Heading1>section</Heading1>, the text is wrapped as
					// \section{...}; otherwise it stays plain.
					XmlElement command = style == null ? null : _options.DocumentElement[style.GetAttribute("w:val")];
					// The extra newline leaves a blank line, which separates LaTeX paragraphs.
					writer.WriteLine((command == null ? text : "\\" + command.InnerText + "{" + text + "}") + "\n");
				}
				writer.WriteLine(@"\end{document}");
			}
			Quit();
			Log.Write("Done.");
		}

		public static void Quit()
		{
			if (_archive != null)
				_archive.Dispose();
		}
	}
}
