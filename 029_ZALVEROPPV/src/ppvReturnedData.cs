namespace ZALVERO.PPV
{
    /// <summary>
    /// Carries PPVData and Code2Data together. Both start null, and this class performs no checks
    /// on either.
    /// </summary>
    public class ppvReturnedData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ppvReturnedData"/> class.
        /// </summary>
        public ppvReturnedData()
        {
        }

        /// <summary>
        /// Gets or sets the PPV data.
        /// </summary>
        /// <value>The PPV data.</value>
        public string PPVData
        {
            get { return _PPVData; }
            set { _PPVData = value; }
        }

        string _PPVData;

        /// <summary>
        /// Gets or sets the code2 data.
        /// </summary>
        /// <value>The code2 data.</value>
        public string Code2Data
        {
            get { return _Code2Data; }
            set { _Code2Data = value; }
        }

        string _Code2Data;
    }
}
