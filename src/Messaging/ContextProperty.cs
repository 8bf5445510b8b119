namespace BizMock
{
    /// <summary>
    /// Encapsulates the name and namespace of a property, as well as its value.
    /// </summary>
    public sealed class ContextProperty
    {
        string  _name;
        string  _namespace;
        object  _value;
        /// <summary>
        /// Selects Context.Promote when true and Context.Write when false at the moment the
        /// property is applied to a message context.
        /// </summary>
        bool    _promote = false;

        /// <summary>
        /// Initializes a new instance of the ContextProperty class.
        /// </summary>
        /// <param name="name">Name of the property</param>
        /// <param name="ns">Namespace the property belongs to</param>
        /// <param name="value">Value of the property</param>
        /// <param name="promote">Should the property be promoted rather than written?</param>
        public ContextProperty(string name, string ns, object value, bool promote)
        {
            _name = name;
            _namespace = ns;
            _value = value;
            _promote = promote;
        }

        /// <summary>
        /// Name of the property
        /// </summary>
        public string Name
        {
            get { return _name; }
        }

        /// <summary>
        /// Namespace the property belongs to
        /// </summary>
        public string Namespace
        {
            get { return _namespace; }
        }

        /// <summary>
        /// Value of the property
        /// </summary>
        public object Value
        {
            get { return _value; }
        }

        /// <summary>
        /// Should the property be promoted in the message context?
        /// </summary>
        public bool Promote
        {
            get { return _promote; }
        }
    }
}
