using System.Xml.Serialization;

namespace XUtils.Classes
{
    /// <summary>
    /// Dvojice klic - hodnota pro XML (ConfigMain.OthersTexts: klic = sekce textu, hodnota = soubor textu)
    /// </summary>
    public class KeyValuePair
    {
        [XmlAttribute("Key")]
        public string Key = string.Empty;
        [XmlAttribute("Value")]
        public string Value = string.Empty;
    }
}
