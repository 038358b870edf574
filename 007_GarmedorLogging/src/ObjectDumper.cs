/*
 * Renders an object as indented text using reflection. Dump writes an optional message line and
 * then hands the object to DumpObject. DumpObject prints the type name and each public property
 * that has no index parameters and is not marked with LogIgnore, passing each value to DumpValue.
 * DumpValue formats nulls, strings, byte arrays, value types and enumerables inline, and recurses
 * into any other object. DumpObject and DumpValue therefore alternate, going one level deeper per
 * property or element. All output goes into a StringBuilder that each thread reuses.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Text;

using Garmedor.Utility;

namespace Garmedor.Logging
{
	public static class ObjectDumper
	{
        public const string NoGetter  = "[no getter]";
        public const string ExceptionText = "[exception]";
        public const string NullText  = "[null]";
        public const string EmptyText = "[empty]";

		public static string Dump(object obj, string message = null, int maxDepth = LoggerConstants.ObjectDumpDefaultMaxDepth, bool ignoreTypeNames = false, int byteArrayMaxLength = LoggerConstants.ObjectDumpDefaultByteArrayMaxLength)
		{
            // The buffer is reused per thread and cleared on entry. The returned string is a
            // separate copy, so the next call on the same thread can reuse the buffer.
            var sb = ThreadBuffer.StringBuilder.Value;
            sb.Clear();

            if (message != null)
            {
                sb.AppendLine( message );
            }

            if (obj != null)
            {
                DumpObject(obj, sb, 0, maxDepth, ignoreTypeNames, byteArrayMaxLength);
            }
            else
            {
                sb.AppendLine(NullText);
            }

			return sb.ToString();
		}

		private static void DumpObject(object obj, StringBuilder sb, int depth, int maxDepth, bool ignoreTypeNames, int byteArrayMaxLength)
		{
			if (!ignoreTypeNames)
				{
					sb.Append("<");
                    sb.Append(GenericHelper.GetNameWithArgs( obj.GetType() ));
                    sb.AppendLine(">");
				}

			// A negative maxDepth means no limit. With maxDepth 3, properties are expanded for
			// objects at depths 0 to 3. An object reached at depth 4 gets only its type name line.
			if (maxDepth < 0 || depth <= maxDepth)
			{
				PropertyInfo[] properties = obj.GetType().GetProperties();
				foreach (PropertyInfo property in properties)
				{
                    if (property.GetCustomAttributes(true).FirstOrDefault(
                        a => a.GetType() == typeof(LogIgnoreAttribute))
                            == null && property.GetIndexParameters().Length == 0)
					{
						object value = NoGetter;
						if (property.CanRead)
						{
							try
							{
								value = property.GetValue(obj, null);
							}
							catch (Exception ex)
							{
								// A throwing getter becomes a string value, so it is printed in
								// quotes like any other string.
								value = "[exception]: " + ex;
							}
						}

						DumpValue(property.Name, value, sb, depth + 1, maxDepth, ignoreTypeNames, byteArrayMaxLength);
					}
				}
			}
		}

		private static void DumpValue(string name, object value, StringBuilder sb, int depth, int maxDepth, bool ignoreTypeNames, int byteArrayMaxLength)
		{
			sb.Append('\t', depth);

			sb.Append(name);
			sb.Append(" : ");

			if (value == null)
			{
				sb.AppendLine(NullText);
			}
			else if (value is string s)
            {
                // The no-getter marker is compared here to tell it apart from real string values,
                // and it is printed without quotes.
                if (s != NoGetter)
				{
					sb.Append("\"");
					sb.Append(value);
					sb.AppendLine("\"");
				}
				else
				{
					sb.AppendLine(s);
				}
			}
			else if (value is byte[] bArray)
			{
				sb.Append("[");
                ByteHelper.ByteArrayToHexString( bArray, sb, byteArrayMaxLength );
				sb.AppendLine("]");

				if (bArray.Length > byteArrayMaxLength)
				{
					sb.AppendLine($" Limit of ByteArrayMaxLength ('{byteArrayMaxLength}') reached! (configurable in SICS configuration)");
				}
			}
			else if (value is ValueType)
			{
				sb.AppendLine(value.ToString());
			}
			else if (value is IEnumerable enumerable)
			{
				if (!ignoreTypeNames)
				{
					sb.Append("<");
					sb.Append(value.GetType());
					sb.AppendLine(">");
				}

				int count = 0;
				foreach (object o in enumerable)
				{
					DumpValue(count.ToString(), o, sb, depth + 1, maxDepth, ignoreTypeNames, byteArrayMaxLength);
					count++;
				}

				if (count == 0)
				{
					sb.Append('\t', depth + 1);
					sb.AppendLine(EmptyText);
				}
			}
			else
			{
				// A nested object is dumped at the same depth as its property line. Its type name
				// is always printed, whatever ignoreTypeNames was.
				DumpObject(value, sb, depth, maxDepth, false, byteArrayMaxLength);
			}
		}
	}
}
