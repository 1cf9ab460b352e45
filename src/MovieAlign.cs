/*
 * Holds a horizontal and a vertical alignment and renders them as a short letter code, horizontal
 * letter first, where each centered axis adds nothing.
 */
namespace Spire.Web
{
	/// <summary>
	/// swflash alignment.
	/// </summary>
	internal class MovieAlign
	{
		/// <summary>
        /// The horizontal alignment.
		/// </summary>
		private HorizAlign _halign;

		/// <summary>
        /// The vertical alignment.
		/// </summary>
		private VertAlign _valign;

        #region properties

		/// <summary>
        /// Gets or sets the horizontal alignment.
		/// </summary>
		public HorizAlign HorizAlign
		{
			get { return _halign; }
			set { _halign = value; }
		}

		/// <summary>
        /// Gets or sets the vertical alignment.
		/// </summary>
		public VertAlign VertAlign
		{
			get { return _valign; }
			set { _valign = value; }
		}

        #endregion

        /// <summary>
        /// Default is middle center.
        /// </summary>
        public MovieAlign()
        {
            // Both axes default to Center, so this instance's ToString returns an empty string.
            Initialize(HorizAlign.Center, VertAlign.Center);
        }

        public MovieAlign(HorizAlign h)
        {
            Initialize(h, VertAlign.Center);
        }

        public MovieAlign(VertAlign v)
        {
            Initialize(HorizAlign.Center, v);
        }

        public MovieAlign(HorizAlign h, VertAlign v)
        {
            Initialize(h, v);
        }

        /// <summary>
        /// Every constructor sets both fields through this method; an axis the caller omits is
        /// passed as Center.
        /// </summary>
        protected void Initialize(HorizAlign h, VertAlign v)
        {
            _halign = h;
            _valign = v;
        }

        public override string ToString()
        {
            string tmp = "";

            // A horizontal value not matched by a case leaves tmp empty.
            switch (this.HorizAlign)
            {
                case HorizAlign.Center:
                    tmp = "";
                    break;
                case HorizAlign.Left:
                    tmp = "L";
                    break;
                case HorizAlign.Right:
                    tmp = "R";
                    break;
            }

            // Appends to the horizontal letter, so the order is always horizontal then vertical;
            // an unmatched vertical value appends nothing.
            switch (this.VertAlign)
            {
                case VertAlign.Center:
                    tmp += "";
                    break;
                case VertAlign.Top:
                    tmp += "T";
                    break;
                case VertAlign.Bottom:
                    tmp += "B";
                    break;
            }

            // Left with Top gives "LT", Center with Bottom gives "B", and Right with Center gives
            // "R".
            return tmp;
        }
	}
}
