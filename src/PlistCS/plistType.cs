/*
 * Enumerates the plist format values Auto, Binary and Xml.
 */
using System.Xml;

namespace PlistCS
{
	public enum plistType {Auto, Binary, Xml}
}
