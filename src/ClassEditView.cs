/*
 * A plain holder of three file-name strings and a date, with no behaviour of its own.
 */
using System;

namespace µLeechDotNet
{
	class ClassEditView
	{
		public string TemporaryFileName;
		public string RemoteFileName;
		public string FileName;
		public DateTime FileDateTime;

	}
}
