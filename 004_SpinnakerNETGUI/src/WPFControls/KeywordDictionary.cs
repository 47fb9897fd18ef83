/*
 * Loads an XML file of Keyword elements into a map from each Target attribute to the texts of its
 * child elements, then reports which target a word belongs to by case-insensitive match.
 * LoadKeywords must run first, or SearchForKeywords finds nothing.
 */
namespace SpinnakerNET.GUI.WPFControls
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml.Linq;

    internal class KeywordDictionary
    {
        private XElement _xmlRoot;

        /// <summary>
        /// The default is a relative path, so the file is looked up in the process's current
        /// directory; set this before calling LoadKeywords.
        /// </summary>
        public string Path
        {
            get
            {
                return _path;
            }
            set
            {
                _path = value;
            }
        }
        /// <summary>
        /// keywords.xml is the file to store customized keywords
        /// </summary>
        private string _path = "keywords.xml";

        /// <summary>
        /// Returns the target whose item list contains the input, ignoring case, or an empty string
        /// for blank input or no match.
        /// </summary>
        public string SearchForKeywords(string input)
        {
            if(string.IsNullOrWhiteSpace(input))
            {
                return string.Empty;
            }
            else
            {
                var found = false;
                var result = "";

                foreach (var kvp in _dictionary)
                {
                    foreach(var value in kvp.Value)
                    {
                        if (input.ToLower() == value.ToLower())
                        {
                            found = true;
                            result = kvp.Key;
                            // The break leaves only the inner loop, so when several targets list
                            // the same word, the last one visited wins.
                            break;
                        }
                    }
                }

                if(found)
                {
                    return result;
                }
                
            }

            return string.Empty;
        }

        /// <summary>
        /// Load keywords from xml file
        /// </summary>
        public void LoadKeywords()
        {
            if(File.Exists(_path))
            {
                // The map is cleared only once the file is known to exist, so a missing file keeps
                // the earlier keywords, but an XML parse failure after this point leaves it empty
                // or partly filled.
                _dictionary.Clear();
                _xmlRoot = XElement.Load(_path);

                /*
                    <Capture>
                        <Keyword Target="Saved"> 
                             <Item>cap</Item>                     
                             <Item>save</Item>                     
                             <Item>record</Item>                     
                        </Keyword>
                        <Keyword Target="Photo"> 
                             <Item>photo</Item>                     
                             <Item>picture</Item>                     
                             <Item>image</Item>                     
                        </Keyword>
                    </Capture>
                */

                foreach (var targetNode in _xmlRoot.Elements("Keyword"))
                {
                    var target = targetNode.Attribute("Target").Value;
                    var childKeywords = new List<string>();

                    // Every child element counts as an item, whatever its name.
                    foreach (var keywordNode in targetNode.Elements())
                    {
                       childKeywords.Add(keywordNode.Value);
                    }

                   // Add throws if two Keyword elements share a Target.
                   _dictionary.Add(target,childKeywords);
                }
            }
            else
            {
                throw new FileNotFoundException(string.Format("{0} can not be found!", _path));
            }
        }

        /// <summary>
        /// Maps each Target to its items in file order; only LoadKeywords fills it.
        /// </summary>
        private Dictionary<string, List<string>> _dictionary = new Dictionary<string, List<string>>();
    }
}
