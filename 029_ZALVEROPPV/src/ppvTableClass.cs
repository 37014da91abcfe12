namespace ZALVERO.PPV
{
    /// <summary>
    /// Plain holder for one table row: an integer ID, its data string and a description. Nothing is
    /// validated, and both strings stay null until they are set.
    /// </summary>
    public class ppvTableClass
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ppvTableClass"/> class.
        /// </summary>
        public ppvTableClass()
        {
        }

        /// <summary>
        /// Gets or sets the ID.
        /// </summary>
        /// <value>The ID.</value>
        public int ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        private int _ID;

        /// <summary>
        /// Gets or sets the data.
        /// </summary>
        /// <value>The data.</value>
        public string data
        {
            get { return _data; }
            set { _data = value; }
        }

        private string _data;

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        private string _Description;

    }
}
