/*
 * Typed entity list that is written to and read from XML as a whole. objectCollection must be the
 * deriving class, as in PhoneCollection : XMLSerializerStreamCollection<PhoneCollection, Phone>.
 * It derives from List rather than BaseObject, so it has no Clone and no file Save or Load.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace BusinessLogicUnit
{
	/// <summary>
	/// Parent class for every typed request collection
	/// </summary>
	public abstract class XMLSerializerStreamCollection<objectCollection, objectType> : List<objectType>
	{
		/// <summary>
		/// XmlSerializer writes only the items of a type that implements ICollection, so this flag
		/// is not kept in the XML.
		/// </summary>
		public bool IsHashed { get; set; }

		/// <summary>
		/// As with single objects, parse errors propagate to the caller.
		/// </summary>
		public static objectCollection Deserialize(string pXmlizedString)
		{
			XmlSerializer xs = new XmlSerializer(typeof(objectCollection));
			MemoryStream memoryStream = new MemoryStream(StringToUTF8ByteArray(pXmlizedString));
			return (objectCollection)xs.Deserialize(memoryStream);
		}

		/// <summary>
		/// Each item is written with objectType's own XML mapping; any failure is printed to the
		/// console and the method returns null.
		/// </summary>
		public string GetXMLSerialization()
		{
			try
			{
				string xml = null;

				MemoryStream memoryStream = new MemoryStream();
				XmlSerializer xs = new XmlSerializer(typeof(objectCollection));
				XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, System.Text.Encoding.UTF8);
				xs.Serialize(xmlTextWriter, this);
				//UTF8ByteArrayToString function defined below
				xml = UTF8ByteArrayToString(memoryStream.ToArray());
				return xml;
			}
			catch (Exception e)
			{
				Console.WriteLine(e);
				return null;
			}
		}

		#region Helper Methods
		static string UTF8ByteArrayToString(Byte[] characters)
		{
			string constructedString;

			UTF8Encoding encoding = new UTF8Encoding();

			constructedString = encoding.GetString(characters);

            return (constructedString);
		}

		static Byte[] StringToUTF8ByteArray(string pXmlString)
		{
			UTF8Encoding encoding = new UTF8Encoding();
			Byte[] byteArray = encoding.GetBytes(pXmlString);
			return byteArray;
		}
		#endregion
	}
}
