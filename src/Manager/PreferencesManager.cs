using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Linq;
using System.ComponentModel;
using System.Runtime.InteropServices;
using MediaBase.Data;
using System.Reflection;

namespace MediaBase.Manager
{
    /// <summary>
    /// Saves and loads the static fields of Preferences to an encrypted file. The key is derived
    /// from the serial number of the system volume, so the file can only be read back on the same
    /// volume.
    /// </summary>
    public static class PreferencesManager
    {
        /// <summary>
        /// Dll Import for the serialnumber determination
        /// </summary>
        [DllImport("kernel32.dll")]
        static extern private Int64 GetVolumeInformation(
            string PathName,
            StringBuilder VolumeNameBuffer,
            UInt32 VolumeNameSize,
            ref UInt32 VolumeSerialNumber,
            ref UInt32 MaximumComponentLength,
            ref UInt32 FileSystemFlags,
            StringBuilder FileSystemNameBuffer,
            UInt32 FileSystemNameSize
            );

        #region preferences
        /// <summary>
        /// Returns the serial number of the hard disk with the System folder of the computer the programm is running on. 
        /// </summary>
        /// <returns>the serial number of the hard disk as string</returns>
        public static String getVolumeKey()
        {
            // The root of the system folder, e.g. "C:\".
            string path = Path.GetPathRoot(Environment.GetFolderPath(Environment.SpecialFolder.System));

            var driveLetter = path;
            UInt32 volumeSN = 0;
            UInt32 mcl = 0;
            StringBuilder VnB = new StringBuilder(256);
            UInt32 fsf = 0;
            StringBuilder FnB = new StringBuilder(256);

            // The return value is not checked. If the call fails, the serial stays 0.
            GetVolumeInformation(driveLetter, VnB, (UInt32)VnB.Capacity, ref volumeSN, ref mcl, ref fsf, FnB, (UInt32)FnB.Capacity);
            // The decimal form of a UInt32 has at most 10 digits, so the key padding below always
            // adds at least 22 bytes.
            return volumeSN.ToString();
        }

        /// <summary>
        /// Writes the prefrerences to the Application data folder
        /// </summary>
        public static void SaveApplicationData()
        {
            var pref = new Preferences();

            string appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\MediaBase";

            // FileMode.Create truncates an existing file. The MediaBase folder must already exist,
            // and LoadApplicationData creates it.
            Stream file = File.Open(appDataPath + "\\config.bin", FileMode.Create);
            Dictionary<string, object> data = new Dictionary<string, object>();

            // GetFields returns public fields only. Of these, only static fields are stored.
            var fields = typeof(Preferences).GetFields();

            foreach (FieldInfo Field in fields)
            {
                if (Field.IsStatic)
                {
                    // A SortDescription is stored as two entries, "Name:Direction" and
                    // "Name:PropertyName", which LoadApplicationData reads back under the same
                    // names.
                    if (Field.Name.EndsWith("Sort"))
                    {
                        var sort = (SortDescription)Field.GetValue(null);
                        data.Add(Field.Name + ":Direction", sort.Direction);
                        data.Add(Field.Name + ":PropertyName", sort.PropertyName);
                    }
                    else
                    {
                        data.Add(Field.Name, Field.GetValue(null));
                    }
                }
            }

            MemoryStream stream = new MemoryStream();
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(stream, data);

                var key = getVolumeKey();

                var keyByte = Encoding.UTF8.GetBytes(key);

                var finalkey = keyByte.ToList();
                // The serial digits are padded to 32 bytes with the digit of i % 10. For example,
                // serial "1234567890" gives key "12345678900123456789012345678901".
                for (int i = keyByte.Length; i < 32; i++)
                {
                    finalkey.Add(Encoding.UTF8.GetBytes((i % 10).ToString())[0]);
                }

                // The IV is the first 16 bytes of the same key. This must match
                // LoadApplicationData exactly, or the file cannot be decrypted.
                var encOutput = Encrypt(stream.ToArray(), finalkey.ToArray(), finalkey.GetRange(0, 16).ToArray());
                file.Write(encOutput, 0, encOutput.Length);
                file.Close();
        }

        /// <summary>
        /// Encryptes the inputdata with pwd and value and returns a byte-Array
        /// </summary>
        /// <param name="inputData">the input data</param>
        /// <param name="pwd">the diskserial in bytes formatted</param>
        /// <param name="value">the diskserial limited to the first 16 bytes</param>
        /// <returns>the enrytet array of bytes</returns>
        private static byte[] Encrypt(byte[] inputData, byte[] pwd, byte[] value)
        {
            var output = new MemoryStream();
            //Algorithm wird initialiesiert
            Rijndael algorithm = Rijndael.Create();
            //der geheime Schülssel und Initialisierungsvektor (32 und 16 zeichen-lang)
            algorithm.Key = pwd;
            algorithm.IV = value;
   
            //der crypto stream wird mit einem memorystream erstellt, der algorithmus hat encryptor() als indikator das ver- und nicht
            //entschluesselt wird, der cryptostream hat ausserdem den cryptostreammode.write, welcher festlegt, dass der output in diesem 
            //falle ein Stream ist, in welcher es reingeschrieben wird, das heisst crData in den memorystream output
            CryptoStream cryptostream = new CryptoStream(output, algorithm.CreateEncryptor(),CryptoStreamMode.Write);
            cryptostream.Write(inputData, 0, inputData.Length);

            // Closing writes the final padded block. ToArray still works on the closed
            // MemoryStream.
            cryptostream.Close();

            //wandlung von output in bytearray
            byte[] outputvalue = output.ToArray();

            return outputvalue;
        }

        /// <summary>
        /// Decryptes the given data using pwd and value
        /// </summary>
        /// <param name="outputData">The encrypted Data</param>
        /// <param name="pwd">The volume-serial-number</param>
        /// <param name="value">The volume-serial-number limited to a 16 byte array</param>
        private static byte[] Decrypt(byte[] outputData, byte[] pwd, byte[] value)
        {
            var input = new MemoryStream();
            
            input.Position = 0;
            //Algorithm wird initialiesiert
            Rijndael algorithm = Rijndael.Create();
            //der geheime Schülssel und Initialisierungsvektor (32 und 16 zeichen-lang)
            algorithm.Key = pwd;
            algorithm.IV = value;
         
            //der crypto stream wird mit einem memorystream erstellt, der algorithmus hat decryptor() als indikator das ent- und nicht
            //verschluesselt wird, der cryptostream hat ausserdem den cryptostreammode.write, welcher festlegt, dass der output in diesem 
            //falle ein Stream ist, in welcher es reingeschrieben wird, das heisst crData in den memorystream output
            CryptoStream cryptostream = new CryptoStream(input, algorithm.CreateDecryptor(), CryptoStreamMode.Write);
            cryptostream.Write(outputData, 0, outputData.Length);
            // Closing checks and removes the padding. Data encrypted under another key normally
            // fails here and throws.
            cryptostream.Close();

            //wandlung von output in bytearray
            byte[] outputvalue = input.ToArray();

            return outputvalue;
        }

        /// <summary>
        /// Returns the MD5 of the UTF-8 bytes as 32 lowercase hex characters.
        /// </summary>
        public static string GetMD5Hash(string input)
        {
            var md5 = new MD5CryptoServiceProvider();
            var data = Encoding.UTF8.GetBytes(input);
            data = md5.ComputeHash(data);

            var sb = new StringBuilder();

            foreach (byte b in data)
            {
                sb.Append(b.ToString("x2").ToLower());
            }

            var hash = sb.ToString();
            return hash;
        }


        /// <summary>
        /// Loads the Applicationdata from the ApplicationData folder
        /// </summary>
        public static bool LoadApplicationData()
        {
            var pref = new Preferences();
            pref.initialize();

            string appDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\MediaBase";
            try
            {
                // A missing folder is created, and the throw goes to the catch, which writes a
                // first config file.
                if (!Directory.Exists(appDataPath))
                {
                    Directory.CreateDirectory(appDataPath);
                    throw new Exception();
                }

                FileStream file = File.Open(appDataPath + "\\config.bin", FileMode.Open);

                var key = getVolumeKey();

                var keyByte = Encoding.UTF8.GetBytes(key);

                var finalkey = keyByte.ToList();
                // The key has to be built exactly as in SaveApplicationData.
                for (int i = keyByte.Length; i < 32; i++)
                {
                    finalkey.Add(Encoding.UTF8.GetBytes((i % 10).ToString())[0]);
                }

                var encInput = new byte[(int)file.Length];
                file.Read(encInput, 0, (int)file.Length);
                file.Close();

                var output = Decrypt(encInput, finalkey.ToArray(), finalkey.GetRange(0, 16).ToArray());

                var formatter = new BinaryFormatter();
                var stream = new MemoryStream(output, false);

                var data = new Dictionary<string, Object>();

                data = (Dictionary<string, Object>)formatter.Deserialize(stream);

                var fields = typeof(Preferences).GetFields();

                foreach (FieldInfo Field in fields)
                {
                    if (Field.IsStatic)
                    {
                        // Fields without stored entries keep their current values. Sort fields are
                        // detected by their ":Direction" entry.
                        if (data.ContainsKey(Field.Name) || data.ContainsKey(Field.Name + ":Direction"))
                        {
                            if (Field.Name.EndsWith("Sort"))
                            {
                                // SortDescription is a struct, so the changed copy has to be
                                // written back with SetValue.
                                var sort = (SortDescription)Field.GetValue(null);

                                sort.Direction = (ListSortDirection)data[Field.Name + ":Direction"];
                                sort.PropertyName = (string)data[Field.Name + ":PropertyName"];

                                Field.SetValue(null, sort);
                            }
                            else
                            {
                                Field.SetValue(null, data[Field.Name]);
                            }
                        }
                    }
                }
                return true;
            }
            catch
            {
                // Any failure, such as a missing file, a different volume or corrupt data,
                // overwrites the file with the current settings and reports false.
                SaveApplicationData();
                return false;
            }

        }
        #endregion
    }
}
