/*
 * Wrappers over SecurityElement: parse text into an element tree, then pick direct children by tag
 * or attribute values by name.
 */
using System;
using System.Collections.Generic;
using System.Security;

namespace ZalnoLia
{
    public class XmlTool
    {
        public static bool TryParse(string htmlstr, out SecurityElement eles, out string message)
        {
            try
            {
                eles = SecurityElement.FromString(htmlstr);
                message = string.Empty;
                // A null parse result gives false with an empty message; an exception gives false
                // with a message built from the exception.
                return eles != null;
            }
            catch (Exception e)
            {
                eles = null;
                message = "sitemap文档解析异常:" + e.Message;
                return false;
            }
        }

        public static SecurityElement[] GetElements(SecurityElement e, string tag)
        {
            var lst = new List<SecurityElement>();

            if (e.Children == null) return lst.ToArray();
            // Only direct children are searched. The child's tag is lower-cased before comparing,
            // so tag must be given in lower case.
            foreach (SecurityElement sig in e.Children)
                if (sig.Tag.ToLower().Equals(tag))
                    lst.Add(sig);

            return lst.ToArray();
        }

        public static string[] GetAttribute(SecurityElement e, string attname)
        {
            var lst = new List<string>();

            if (e.Attributes == null) return lst.ToArray();

            foreach (System.Collections.DictionaryEntry sig in e.Attributes)
            {
                var key = sig.Key as string;
                // Non-string keys are skipped, attname must be lower case, and a null value is
                // added as an empty string.
                if (key != null && key.ToLower().Equals(attname))
                    lst.Add(sig.Value?.ToString() ?? string.Empty);
            }

            return lst.ToArray();
        }
    }
}
