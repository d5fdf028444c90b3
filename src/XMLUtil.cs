/*
 * Serializes objects of any type to and from XML, either as files on disk or as Unity Resources
 * text, optionally passing the text through Utils' encrypt and decrypt calls. Loading tries
 * decrypted text first and otherwise reads the raw file; saving writes plain XML first and then
 * encrypts that file in place. ReadAllText and WriteAllText carry out the file reads and writes
 * for the encryption steps.
 */
using System.Xml.Serialization;
using System.Text;
using System.IO;

public static class XMLUtil
{
    // --------------------------------------------------------------------------------------------------------------------
    public static T LoadXMLAs<T>(string _path, bool decryptXML) where T: class, new()
    {
        // Decryption is done in memory; the file on disk stays encrypted.
        string decryptedXML = null;
        // Decryption is attempted only when requested and the file exists; otherwise control goes
        // straight to the stream below.
        if (decryptXML && File.Exists(_path))
        {
            // For encrypted strings:
            string fileContents = ReadAllText(_path);
            decryptedXML = Utils.DecryptString(fileContents);
        }

        T settings = new T();
        XmlSerializer mySerializer = new XmlSerializer(typeof(T));

        // If decryption was skipped or produced empty text, the file is read again as plain XML.
        if (!string.IsNullOrEmpty(decryptedXML))
        {
            using (StringReader reader = new StringReader(decryptedXML))
                return mySerializer.Deserialize(reader) as T;
        }

        // OpenOrCreate creates an empty file when none exists, and a zero-length file returns the
        // fresh T built above.
        using (FileStream myFileStream = new FileStream(_path, FileMode.OpenOrCreate))
        {
            if (myFileStream.Length != 0)
                settings = mySerializer.Deserialize(myFileStream) as T;

            return settings;
        }
    }

    // --------------------------------------------------------------------------------------------------------------------
    public static T LoadXMLAsFromResources<T>(string _path, bool decryptXML) where T: class, new()
    {
        T settings = new T();
        XmlSerializer mySerializer = new XmlSerializer(typeof(T));
        UnityEngine.TextAsset ts = UnityEngine.Resources.Load<UnityEngine.TextAsset>(_path);

        // Unlike LoadXMLAs, a missing resource gives null rather than a default instance.
        if(ts == null)
        {
            settings = null;
            
            return settings;
        }

        string contents = ts.text;

        if (decryptXML)
            contents = Utils.DecryptString(contents);
            
        using (StringReader reader = new StringReader(contents))
        {
            settings = mySerializer.Deserialize(reader) as T;

            return settings;
        }
    }

    // --------------------------------------------------------------------------------------------------------------------
    public static void SaveXMLAs<T>(T item, string _path, bool encryptXML)
    {
        XmlSerializer mySerializer = new XmlSerializer(typeof(T));
		Encoding encoding = Encoding.GetEncoding("UTF-8");

        // Make sure the file does not exist in order to
        // overwrite it
        if (File.Exists(_path))
        {
            File.Delete(_path);
        }
		
        // Create New File & Serialize
        using (FileStream myFileStream = File.Open(_path, FileMode.CreateNew))
        {
            // The writer uses UTF-8, and disposing it flushes the XML before the file is read back
            // for encryption.
            using (StreamWriter myWriter = new StreamWriter(myFileStream, encoding))
            {
                mySerializer.Serialize(myWriter, item);
            }
        }

        // Encrypt
        if (encryptXML)
        {
            // Encryption works on the finished file: the plain XML is read back, transformed and
            // written over it.
            string fileContents = ReadAllText(_path);
            fileContents = Utils.EncryptString(fileContents);
            WriteAllText(_path, fileContents);
        }
    }

    // --------------------------------------------------------------------------------------------------------------------
    public static void EncryptXML(string _path)
    {
        // A missing file reads as empty, so the file is then created holding the encrypted form of
        // an empty string.
        string fileContents = ReadAllText(_path);
        string encryptedContents = Utils.EncryptString(fileContents);
        WriteAllText(_path, encryptedContents);
    }

    // --------------------------------------------------------------------------------------------------------------------
    public static void DecryptXML(string _path)
    {
        // Overwrites the file with the decrypted text, reversing EncryptXML.
        string fileContents = ReadAllText(_path);
        string decryptedContents = Utils.DecryptString(fileContents);
        WriteAllText(_path, decryptedContents);
    }

    // --------------------------------------------------------------------------------------------------------------------
    public static void WriteAllText(string _path, string content)
    {
        // This constructor creates the file or truncates an existing one, so earlier content is
        // replaced.
        using (StreamWriter writer = new StreamWriter(_path))
        {
            writer.Write(content);
        }
    }

    // --------------------------------------------------------------------------------------------------------------------
    public static string ReadAllText(string _path)
    {
        // A missing file yields an empty string instead of an exception.
        string contents = string.Empty;

        if (File.Exists(_path))
        {
            using (StreamReader sr = new StreamReader(_path))
            {
                contents = sr.ReadToEnd();
            }
        }

        return contents;
    }
}
