/*
 * Convertor errors; a fatal one means the input cannot be read.
 */
using System;

namespace WordToLatex.Lib.Class
{
	public class WLErrorException : Exception
	{
		public WLErrorException(string message) : base(message) {}
	}

	public class WLFatalErrorException : WLErrorException
	{
		public WLFatalErrorException(string message) : base(message) {}
	}
}
