/*
 * Where the convertor writes its progress: the console or the window.
 */
using System;

namespace WordToLatex.Lib.Class
{
	public interface ILog
	{
		void Write(string message);
	}

	public class ConsoleLog : ILog
	{
		public void Write(string message)
		{
			Console.WriteLine(message);
		}
	}
}
