namespace CorsairEffectsEngine
{
    /// <summary>
    /// A combo box item: ID is what the layer or the options store, Name is its text in the
    /// current language (an id without text, such as a language's own name, shows itself).
    /// </summary>
    public class NameIdPair
    {
        public string ID { get; }

        public string Name
        {
            get { return StringDB.GetMessage(ID); }
        }

        public NameIdPair(string id)
        {
            ID = id;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
