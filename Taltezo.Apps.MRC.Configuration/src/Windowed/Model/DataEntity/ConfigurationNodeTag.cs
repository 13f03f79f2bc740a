/*
 * Pairs a context name with a tag type as a value-like key. Two tags are equal when the names
 * match ordinally and the types match, and the hash code combines both parts, so equal tags hash
 * alike. The tag prints as its context name.
 */
namespace Taltezo.Apps.MRC.Configuration.Windowed.Model.DataEntity
{
    using System;

    public class ConfigurationNodeTag
    {
        public ConfigurationNodeTag(string contextName, ConfigurationNodeTagType type)
        {
            this.ContextName = contextName;
            this.Type = type;
        }

        public string ContextName { get; private set; }

        public ConfigurationNodeTagType Type { get; private set; }

        public override bool Equals(object obj)
        {
            var castObj = obj as ConfigurationNodeTag;
            if (castObj != null)
            {
                return string.Equals(this.ContextName, castObj.ContextName, StringComparison.Ordinal) &&
                       this.Type == castObj.Type;
            }

            // A non-tag argument, including null, falls back to reference equality, which is
            // always false here.
            return base.Equals(obj);
        }

        public override int GetHashCode()
        {
            return this.ContextName.GetHashCode() ^ this.Type.GetHashCode();
        }

        public override string ToString()
        {
            return this.ContextName;
        }
    }
}
