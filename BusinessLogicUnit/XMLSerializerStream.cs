/*
 * Adds XML round-tripping to entity types through XmlSerializer, either in memory as a UTF-8
 * string or on disk by path. The type argument must be the deriving class itself, as in Company :
 * XMLSerializerStream<Company>, because the serializer is built for objectType and handed this.
 * Each method handles errors differently: Deserialize lets them propagate, GetXMLSerialization
 * logs and returns null, Save rethrows, and Load returns the default value.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace BusinessLogicUnit
{
	public abstract class XMLSerializerStream<objectType> : BaseObject
	{
		/// <summary>
		/// The string is encoded to UTF-8 bytes and read from a memory stream; malformed XML, or a
		/// root that does not match objectType, throws InvalidOperationException to the caller.
		/// </summary>
		public static objectType Deserialize(string pXmlizedString)
		{
			XmlSerializer xs = new XmlSerializer(typeof(objectType));
			MemoryStream memoryStream = new MemoryStream(StringToUTF8ByteArray(pXmlizedString));
			return (objectType)xs.Deserialize(memoryStream);
		}

		public virtual string GetXMLSerialization()
		{
			try
			{
				string xml = null;

				MemoryStream memoryStream = new MemoryStream();
				XmlSerializer xs = new XmlSerializer(typeof(objectType));
				XmlTextWriter xmlTextWriter = new XmlTextWriter(memoryStream, System.Text.Encoding.UTF8);
				// Serializing this as typeof(objectType) works only when this really is an
				// objectType; a mismatched type argument lands in the catch and the method returns
				// null.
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

		/// <summary>
		/// StreamWriter creates the file or overwrites an existing one, writing UTF-8.
		/// </summary>
		public virtual void Save(string path)
		{
			try
			{
				XmlSerializer serializer = new XmlSerializer(typeof(objectType));
				using (TextWriter textWriter = new StreamWriter(path))
				{
					serializer.Serialize(textWriter, this);
				}
			}
			catch (Exception)
			{
				// The caller learns that the file was not saved.
				throw;
			}
		}

		/// <summary>
		/// A missing file, an unreadable path or bad XML all return default(objectType), which is
		/// null for the entity classes, so callers must check the result.
		/// </summary>
		public static objectType Load(string path)
		{
			try
			{
				XmlSerializer serializer = new XmlSerializer(typeof (objectType));
				using (TextReader textReader = new StreamReader(path))
				{
					objectType obj;
					obj = (objectType)serializer.Deserialize(textReader);
					return obj;
				}
			}
			catch (Exception)
			{
				return default(objectType);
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

        /// <summary>
        /// Paired with UTF8ByteArrayToString, so text produced by GetXMLSerialization reads back
        /// with the same encoding.
        /// </summary>
        static Byte[] StringToUTF8ByteArray(string pXmlString)
        {
            UTF8Encoding encoding = new UTF8Encoding();
            Byte[] byteArray = encoding.GetBytes(pXmlString);
            return byteArray;
        }

        static Byte[] StringToASCIIByteArray(string pXmlString)
        {
            ASCIIEncoding encoding = new ASCIIEncoding();
            Byte[] byteArray = encoding.GetBytes(pXmlString);
            return byteArray;
        }

        #endregion
    }
}
