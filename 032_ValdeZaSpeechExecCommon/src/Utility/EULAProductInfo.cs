/*
 * Reads and writes per-product EULA acceptance, advertisement consent and registration key/value
 * data, kept in one encrypted XML file shared by several product IDs. UserDemographicsHelper takes
 * its product ID from the application level and role. ReadUserDemographicsFile first converts any
 * leftover plain XML file into the encrypted one, then decrypts it and copies the matching
 * ProductInfo element into an EULAProductInfo. WriteUserDemographicsFile loads the same file,
 * updates the matching element or adds a new one, and writes the whole document back encrypted.
 * Folder and file operations go through DoActionWithRetry, which retries a failing step up to ten
 * times.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.XPath;
using System.Linq;
using System.Threading;
using ValdeZa.SpeechExec.Common.Utility;
using ValdeZa.SpeechExec.Shared;
using SpExec.Common.Environment;

namespace ValdeZa.SpeechExec.Common.Utility
{
    #pragma warning disable 414  // CS0414  unused variable warning - these are getting serialized
    #pragma warning disable 169  // CS0169  unused variable warning - these are getting serialized
    #pragma warning disable 612  // CS0612  marked as deprecated but left here for future serialization reasons
    #pragma warning disable 618

    public class UserDemographicsHelper
    {
        public const string ProductInfoXmlFileName = "ProductInfo.seprodinfo";
        /// <summary>
        /// Both reading and writing use the encrypted file; the plain file name is only looked for
        /// so that file can be converted.
        /// </summary>
        public const string EncryptedProductInfoXmlFileName = "ProductInfo.seprodinfo.enc";

        /// <summary>
        /// Compared with each ProductInfo element's Name attribute; GetAttribute returns "" for a
        /// missing attribute, so an empty ID also matches elements without a Name.
        /// </summary>
        private string _productID;
        private string _productInfoXmlFilePath;
        private string _encryptedProductInfoXmlFilePath;

        public UserDemographicsHelper()
        {
            Trace.LogEnter("UserDemographicsHelper", "UserDemographicsHelper");            

            // Computed once per instance, so a later change of level or role needs a new helper.
            _productID = DetermineProductID();

            // Both file paths lie in DirectoryHelper.PRODUCT_INFO_FOLDER, which WriteXmlWithRetry
            // creates if it is missing.
            _productInfoXmlFilePath = Path.Combine(DirectoryHelper.PRODUCT_INFO_FOLDER, ProductInfoXmlFileName);
            _encryptedProductInfoXmlFilePath = Path.Combine(DirectoryHelper.PRODUCT_INFO_FOLDER, EncryptedProductInfoXmlFileName);
        }

        /// <summary>
        /// This should only be used by the migration console-app that migrates the non-encrypted product info file to the new encrypted XML
        /// </summary>
        public UserDemographicsHelper(string productID, string productInfoXmlFilePath)
        {
            // Only the product ID and the plain file path are set here;
            // _encryptedProductInfoXmlFilePath keeps its null default.
            Trace.LogEnter("UserDemographicsHelper", "UserDemographicsHelper");            

            _productID = productID;
            
            _productInfoXmlFilePath = productInfoXmlFilePath;
        }

        /// <summary>
        /// Never throws: every failure is logged, and the caller gets whatever was filled in so
        /// far, at worst the defaults of a new EULAProductInfo.
        /// </summary>
        public EULAProductInfo ReadUserDemographicsFile()
        {
            Trace.LogEnter("UserDemographicsHelper", "ReadUserDemographicsFile");
            
            var productInfo = new EULAProductInfo();

            try
            {
                var xmlDocument = new XmlDocument();
                XPathNavigator productInfoContent = null;

                //a non-encrypted one is there
                if (DirectoryHelper.CommonFastFileExists(_productInfoXmlFilePath))
                {
                    // The plain file is loaded, saved encrypted, then deleted; if saving still
                    // fails after its retries, the exception skips the delete, so the plain file
                    // remains for the next call.
                    xmlDocument.Load(_productInfoXmlFilePath);

                    //re-write it to an encrypted one
                    WriteXmlWithRetry(_encryptedProductInfoXmlFilePath, xmlDocument, true);

                    //delete the original one
                    DirectoryHelper.deleteFileSafe(_productInfoXmlFilePath);                    
                }

                //check if an encrypted one exist
                if (!DirectoryHelper.CommonFastFileExists(_encryptedProductInfoXmlFilePath))
                {
                    // With no file yet, the defaults are returned: no EULA versions accepted,
                    // advertisements false and an empty RegInfo.
                    return productInfo;
                }                

                // Loads into the same XmlDocument; Load discards any content read from the plain
                // file before parsing the decrypted text.
                LoadEncryptedProductInfoFile(xmlDocument);

                // Null when no ProductInfo carries this product's Name, and then the result keeps
                // its defaults.
                productInfoContent = GetProductInfoContent(xmlDocument);
               
                if (productInfoContent != null)
                {
                    var eulaAcceptedNode = productInfoContent.Select("EULA");
                    if (eulaAcceptedNode.MoveNext())
                    {
                        // Accepted holds a comma-separated list, so "1.0,2.0" becomes
                        // ["1.0","2.0"]; an empty attribute splits to [""], which the
                        // AcceptedEULAVersions setter turns into an empty array.
                        var versionsCommaSeparated = eulaAcceptedNode.Current.GetAttribute("Accepted", "");
                        var eulaVersions = versionsCommaSeparated.Split(new char[] { ',' });
                        productInfo.AcceptedEULAVersions = eulaVersions;
                    }                    

                    var acceptAdvertisementsNode = productInfoContent.Select("AcceptAdvertisements");
                    if (acceptAdvertisementsNode.MoveNext())
                    {
                        var vStr = acceptAdvertisementsNode.Current.GetAttribute("V", "");

                        bool b = true;

                        // TryParse sets b to false when V is missing or not a boolean, overwriting
                        // the initial true, so such a file reads as advertisements not accepted.
                        Boolean.TryParse(vStr, out b);

                        productInfo.AcceptAdvertisements = b;
                    }
                    
                    // A fresh dictionary replaces the default one; Add throws on a duplicate K,
                    // the outer catch logs it, and RegInfo keeps the items read before the
                    // duplicate.
                    productInfo.RegInfo = new Dictionary<string, string>();
                    var regInfoItemsNode = productInfoContent.Select("RegInfo/I");
                    while (regInfoItemsNode.MoveNext())
                    {
                        var key = regInfoItemsNode.Current.GetAttribute("K", "");
                        var value = regInfoItemsNode.Current.GetAttribute("V", "");

                        productInfo.RegInfo.Add(key, value);
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);                
            }            

            return productInfo;
        }

        /// <summary>
        /// Performs a read-modify-write of the whole file: other products' ProductInfo elements are
        /// kept, and only this product's element is changed or added. Exceptions are logged, not
        /// thrown, so the caller is not told of a failed write.
        /// </summary>
        public void WriteUserDemographicsFile(EULAProductInfo productInfo)
        {
            Trace.LogEnter("UserDemographicsHelper", "WriteUserDemographicsFile");

            var productInfoProductFound = false;
            var productInfoFileExists = false;

            try
            {
                var xmlDocument = new XmlDocument();
                var productInfoXmlFileInfo = new System.IO.FileInfo(_encryptedProductInfoXmlFilePath);

                //does product info file already exist
                if (productInfoXmlFileInfo.Exists && productInfoXmlFileInfo.Length > 0)
                {
                    // Reached only for a non-empty file; a zero-length file is handled like a
                    // missing one, so a new root is created.
                    productInfoFileExists = true;

                    //make sure that it is not read-only so that we can save product info
                    DoActionWithRetry(() =>
                    {
                        if (productInfoXmlFileInfo.IsReadOnly)
                        {
                            productInfoXmlFileInfo.IsReadOnly = false;
                        }
                    });

                    try
                    {
                        // If the file cannot be decrypted or parsed, the error is logged and the
                        // document stays empty; CreateNewProductInfo then builds a fresh root, and
                        // the old content is overwritten.
                        LoadEncryptedProductInfoFile(xmlDocument);
                    }
                    catch (Exception ex)
                    {
                        Trace.LogError(ex);
                    }                     

                    //does this product's product info already exist
                    var productInfoContent = GetProductInfoContent(xmlDocument);
                   
                    if (productInfoContent != null)
                    {
                        productInfoProductFound = true;

                        UpdateExistingProductInfo(xmlDocument, productInfoContent, productInfo);
                    }
                }

                if (!productInfoProductFound)
                {
                    // Passing productInfoFileExists decides, together with DocumentElement,
                    // whether a new ProductInfos root is needed.
                    CreateNewProductInfo(xmlDocument, productInfo, _productID, productInfoFileExists);
                }
                
                // Written whenever no exception occurred earlier, even if the values did not
                // change.
                WriteXmlWithRetry(_encryptedProductInfoXmlFilePath, xmlDocument, true);
            }
            catch (Exception ex)
            {
                Trace.LogError(ex);
            }
        }

        /// <summary>
        /// Dictation gives "D" for an author and "T" otherwise, and SpeechBackup gives "PD" or
        /// "PT"; any other level leaves the ID as "".
        /// </summary>
        private string DetermineProductID()
        {
            Trace.LogEnter("UserDemographicsHelper", "DetermineProductID");

            var productID = "";

            if (ApplicationInfo.I.Level == ApplicationLevel.Dictation)
            {
                productID = ApplicationInfo.I.Role == Role.Author ? "D" : "T";
            }
            else if (ApplicationInfo.I.Level == ApplicationLevel.SpeechBackup)
            {
                productID = ApplicationInfo.I.Role == Role.Author ? "PD" : "PT";
            }

            return productID;
        }

        private void LoadEncryptedProductInfoFile(XmlDocument xmlDocument)
        {
            Trace.LogEnter("UserDemographicsHelper", "LoadEncryptedProductInfoFile");

            // FileMode.Open makes a missing file throw to the caller; the whole file text is
            // decrypted as one string before XML parsing.
            using (var fileStream = File.Open(_encryptedProductInfoXmlFilePath, FileMode.Open))
            {
                using (TextReader textReader = new StreamReader(fileStream, Encoding.UTF8))
                {
                    var encryptedString = textReader.ReadToEnd();
                    var decryptedString = Encryption.I.DecryptString(encryptedString);                    

                    using (TextReader decryptedTextReader = new StringReader(decryptedString))
                    {                    
                        xmlDocument.Load(decryptedTextReader);
                    }
                }
            }
        }
        
        /// <summary>
        /// Returns the first ProductInfo whose Name equals _productID exactly (ordinal,
        /// case-sensitive), as a navigator on that element, or null if none matches.
        /// </summary>
        private XPathNavigator GetProductInfoContent(XmlDocument xmlDocument)
        {
            Trace.LogEnter("UserDemographicsHelper", "GetProductInfoContent");

            var productInfoNode = xmlDocument.CreateNavigator().Select("ProductInfos/ProductInfo");
            while (productInfoNode.MoveNext())
            {
                var name = productInfoNode.Current.GetAttribute("Name", "");
                if (name == _productID)
                {                    
                    return productInfoNode.Current;
                }
            }

            return null;
        }

        /// <summary>
        /// Edits through the navigator in place: each section is updated if present or appended if
        /// missing, and every append ends with MoveToParent so the navigator is back on ProductInfo
        /// for the next section.
        /// </summary>
        private void UpdateExistingProductInfo(XmlDocument xmlDocument, XPathNavigator navigator, EULAProductInfo productInfo)
        {
            Trace.LogEnter("UserDemographicsHelper", "UpdateExistingProductInfo");

            var eulaSectionNode = navigator.Select("EULA");
            if (eulaSectionNode.MoveNext())
            {
                // MoveToAttribute places the navigator on Accepted so SetValue replaces the
                // attribute text; if Accepted is absent, the navigator stays on the EULA element
                // and SetValue replaces that element's content.
                eulaSectionNode.Current.MoveToAttribute("Accepted", "");
                eulaSectionNode.Current.SetValue(productInfo.AcceptedEULAVersionsCommaSeparated);
            }
            else
            {
                // AppendChildElement adds an empty EULA element; MoveToChild then lands on it,
                // because the Select above found no other EULA child.
                navigator.AppendChildElement("", "EULA", "", null);
                navigator.MoveToChild("EULA", "");
                navigator.CreateAttribute("", "Accepted", "", productInfo.AcceptedEULAVersionsCommaSeparated);
                navigator.MoveToParent();
            }

            var acceptAdNode = navigator.Select("AcceptAdvertisements");
            if (acceptAdNode.MoveNext())
            {
                acceptAdNode.Current.MoveToAttribute("V", "");
                acceptAdNode.Current.SetValue(productInfo.AcceptAdvertisements.ToString());
            }
            else
            {
                navigator.AppendChildElement("", "AcceptAdvertisements", "", null);
                navigator.MoveToChild("AcceptAdvertisements", "");
                navigator.CreateAttribute("", "V", "", productInfo.AcceptAdvertisements.ToString());
                navigator.MoveToParent();
            }
            
            var regInfoNode = navigator.Select("RegInfo");
            if (regInfoNode.MoveNext())
            {
                // Only keys in productInfo.RegInfo are written; keys already in the file but
                // missing from the dictionary are left as they are.
                foreach (var keyValue in productInfo.RegInfo)
                {
                    var regInfoItemNode = regInfoNode.Current.Select("I[@K='" + keyValue.Key + "']");
                    if (regInfoItemNode.MoveNext())
                    {
                        regInfoItemNode.Current.MoveToAttribute("V", "");
                        regInfoItemNode.Current.SetValue(keyValue.Value);
                    }
                    else
                    {
                        regInfoNode.Current.AppendChildElement("", "I", "", null);
                        regInfoNode.Current.MoveToChild(XPathNodeType.Element);                        

                        //Move to last I element
                        while (regInfoNode.Current.MoveToNext(XPathNodeType.Element));

                        regInfoNode.Current.CreateAttribute("", "K", "", keyValue.Key);
                        regInfoNode.Current.CreateAttribute("", "V", "", keyValue.Value);
                        regInfoNode.Current.MoveToParent();
                    }
                }
            }
            else
            {
                // With no RegInfo section, the items are built as DOM elements and inserted by
                // passing OuterXml to AppendChild, which parses that text back into nodes.
                var regInfoElement = xmlDocument.CreateElement("", "RegInfo", "");

                foreach (var keyValue in productInfo.RegInfo)
                {
                    var itemElement = xmlDocument.CreateElement("", "I", "");
                    itemElement.SetAttribute("K", keyValue.Key);
                    itemElement.SetAttribute("V", keyValue.Value);
                    regInfoElement.AppendChild(itemElement);
                }

                navigator.AppendChild(regInfoElement.OuterXml);
            }         
        }

        /// <summary>
        /// Builds a complete ProductInfo with all three sections; an empty RegInfo dictionary still
        /// gives an empty RegInfo element.
        /// </summary>
        private void CreateNewProductInfo(XmlDocument xmlDocument, EULAProductInfo productInfo, string currentProductID, bool productInfoFileExists)
        {
            Trace.LogEnter("UserDemographicsHelper", "CreateNewProductInfo");

            var productInfoElement = xmlDocument.CreateElement("", "ProductInfo", "");
            productInfoElement.SetAttribute("Name", currentProductID);

            //eula section
            var eulaElement = xmlDocument.CreateElement("", "EULA", "");
            eulaElement.SetAttribute("Accepted", productInfo.AcceptedEULAVersionsCommaSeparated);

            //acceptad section
            var acceptAdElement = xmlDocument.CreateElement("", "AcceptAdvertisements", "");
            acceptAdElement.SetAttribute("V", productInfo.AcceptAdvertisements.ToString());

            //reginfo section
            var regInfoElement = xmlDocument.CreateElement("", "RegInfo", "");
            foreach (var keyValue in productInfo.RegInfo)
            {
                var itemElement = xmlDocument.CreateElement("", "I", "");
                itemElement.SetAttribute("K", keyValue.Key);
                itemElement.SetAttribute("V", keyValue.Value);
                regInfoElement.AppendChild(itemElement);
            }

            //add all sections
            productInfoElement.AppendChild(eulaElement);
            productInfoElement.AppendChild(acceptAdElement);
            productInfoElement.AppendChild(regInfoElement);

            // A new ProductInfos root is created when no file existed or the loaded document has
            // no root; otherwise the element is added after the existing ProductInfo elements.
            if (!productInfoFileExists || xmlDocument.DocumentElement == null)
            {
                var productInfosElement = xmlDocument.CreateElement("", "ProductInfos", "");
                productInfosElement.AppendChild(productInfoElement);
                xmlDocument.AppendChild(productInfosElement);
            }
            else
            {
                xmlDocument.DocumentElement.AppendChild(productInfoElement);
            }
        }

        private void WriteXmlWithRetry(string productInfoXmlFilePath, XmlDocument xmlDocument, bool writeEncrypted)
        {
            Trace.LogEnter("UserDemographicsHelper", "WriteXmlWithRetry");

            // Runs as two retried steps: ensure the folder exists, then rewrite the file.
            DoActionWithRetry(() =>
            {
                if (!Directory.Exists(DirectoryHelper.PRODUCT_INFO_FOLDER))
                {
                    Directory.CreateDirectory(DirectoryHelper.PRODUCT_INFO_FOLDER);
                }
            });
          
            DoActionWithRetry(() =>
            {
                // FileMode.Create truncates an existing file, so each retry starts from an empty
                // file.
                using (var fileStream = File.Open(productInfoXmlFilePath, FileMode.Create))
                {
                    using (TextWriter textWriter = GetStreamWriterWithUTF8Encoding(fileStream))
                    {
                        if (writeEncrypted)
                        {                            
                            // Encrypts the document's OuterXml text, which
                            // LoadEncryptedProductInfoFile decrypts and parses back, so the two
                            // must use matching Encryption.I methods.
                            string stringToEncrypt = xmlDocument.OuterXml;

                            var encryptedString = Encryption.I.EncryptString(stringToEncrypt);

                            textWriter.Write(encryptedString);
                        }
                        else
                        {
                            xmlDocument.Save(textWriter);
                        }
                    }
                }
            });
        }

        private StreamWriter GetStreamWriterWithUTF8Encoding(Stream fileStream)
        {
            // Encoding.UTF8 writes a byte-order mark, and the StreamReader used for reading
            // detects and skips it.
            return new StreamWriter(fileStream, Encoding.UTF8);
        }

        /// <summary>
        /// Runs the action at most 11 times: the first try plus 10 retries with 500 ms pauses,
        /// about 5 seconds of blocking in all; the 11th failure is rethrown.
        /// </summary>
        private void DoActionWithRetry(Action action)
        {
            Trace.LogEnter("UserDemographicsHelper", "DoActionWithRetry");

            int retries = 0;

            while (true)
            {
                try
                {
                    action();

                    break; // success!
                }
                catch (Exception ex)
                {
                    if (retries < 10)
                    {
                        retries++;

                        Thread.Sleep(500);
                    }
                    else
                    {
                        throw ex;
                    }
                }
            }
        }
    }

    public class EULAProductInfo
    {
        /// <summary>
        /// The defaults mean nothing is accepted: an empty version list, advertisements off and an
        /// empty registration dictionary.
        /// </summary>
        public EULAProductInfo()
        {
            AcceptedEULAVersions = new string[] { };
            AcceptAdvertisements = false;
            RegInfo = new Dictionary<string, string>();
        }

        private string[] _acceptedEULAVersions;

        public string[] AcceptedEULAVersions
        {
            get { return _acceptedEULAVersions; }

            set
            {
                // A single empty string, which Split produces for an empty attribute, is stored as
                // an empty array so the joined text becomes "" again; a null value throws when
                // Length is read.
                if (value.Length == 1 && value[0] == "")
                {
                    _acceptedEULAVersions = new string[] { };
                }
                else
                {
                    _acceptedEULAVersions = value;
                }
            }
        }

        public bool AcceptAdvertisements { get; set; }

        public Dictionary<string, string> RegInfo { get; set; }

        public string AcceptedEULAVersionsCommaSeparated
        {
            // Joined with commas for the Accepted attribute, so ["1.0","2.0"] gives "1.0,2.0",
            // which the reader splits back on commas.
            get { return String.Join(",", AcceptedEULAVersions); }

        }

    }

    #pragma warning restore 612, 618
    #pragma warning restore 169
    #pragma warning restore 414
}
