/*
 * Holds a name and a value as strings, both set to empty by the constructor; the value is read and
 * written through a method pair instead of a property.
 */
namespace FenleBex.Core.Brideren
{
    public class ThirdParty_JSON
    {
        string _name;

        string _value;

        internal string Name
        {
            get => _name;
            set => _name = value;
        }

        internal string GetValue()
        {
            return _value;
        }

        internal void SetValue(string value)
        {
            _value = value;
        }

        public ThirdParty_JSON()
        {
            Name = "";
            SetValue("");
        }
    }
}
