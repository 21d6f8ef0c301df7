/*
 * Checks that a product licence is refused unless its signature matches the expected key. One test
 * passes the plain licence XML. The other wraps it in an enveloping XML signature made with a
 * freshly generated RSA key, then checks that CrmLicense and ProductLicenseManager both reject it.
 * Each licence goes to its own temp file, and the class under test is given that path.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Xml;
using GaldeNix.License.Core;
using Xunit;

namespace GaldeNix.ImportManager.Tests
{
    public class LicenseTests
    {
        /// <summary>
        /// Valid from 2000 to 2100 with a wildcard version and quantities of 1 server and 5 client
        /// licences, so the dates in the text itself have not run out.
        /// </summary>
        const string License = "<ProductLicense><Name>N/A</Name><Version>*.*.*.*</Version><CompanyName>Contoso</CompanyName>"
            + "<ValidFrom>2000-01-01T00:00:00</ValidFrom><ValidTo>2100-01-01T00:00:00</ValidTo>"
            + "<ServerLicenses Quantity=\"1\" Unlimited=\"false\" /><ClientLicenses Quantity=\"5\" Unlimited=\"false\" /></ProductLicense>";

        static string Write(string xml)
        {
            // A new GUID name on each call, so two tests never write to the same file; the files
            // are left in the temp folder.
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".license.xml");
            File.WriteAllText(path, xml);
            return path;
        }

        /// <summary>
        /// Signs the licence as an enveloping signature, the ProductLicense inside the signed
        /// Object, with a key the test makes itself.
        /// </summary>
        static string SignWithOwnKey()
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(License);
            // A fresh 1024-bit key on every run, so the signature is well formed but comes from a
            // key unrelated to the one the licence classes check against.
            using (RSA key = new RSACryptoServiceProvider(1024))
            {
                SignedXml signed = new SignedXml();
                signed.SigningKey = key;
                DataObject data = new DataObject();
                data.Data = doc.ChildNodes;
                data.Id = "License";
                signed.AddObject(data);
                signed.AddReference(new Reference("#License"));
                signed.KeyInfo = new KeyInfo();
                // The public key is carried in KeyInfo, so the signature can be checked against
                // itself; the test below expects that alone not to be accepted.
                signed.KeyInfo.AddClause(new RSAKeyValue(key));
                signed.ComputeSignature();
                return Write(signed.GetXml().OuterXml);
            }
        }

        [Fact]
        public void UnsignedLicenseIsRefused()
        {
            // Plain XML with no signature element at all; a refusal must also leave an error
            // message.
            CrmLicense license = new CrmLicense(Write(License));
            Assert.False(license.Verify());
            Assert.NotNull(license.ErrorMessage);
        }

        [Fact]
        public void LicenseSignedWithAnotherKeyIsRefused()
        {
            string path = SignWithOwnKey();
            Assert.False(new CrmLicense(path).Verify());

            ProductLicenseManager manager = new ProductLicenseManager(path);
            Assert.False(manager.VerifySignature());
            Assert.False(manager.VerifyLicense());
            // The message text is compared exactly, so rewording it in ProductLicenseManager
            // breaks this assertion.
            Assert.Equal("[121] RSA Modus has an invalid value", manager.LastErrormessage);
            // The licence body can still be read from the signed file even though both checks
            // failed.
            Assert.Equal("Contoso", manager.GetProductLicense().CompanyName);
        }
    }
}
