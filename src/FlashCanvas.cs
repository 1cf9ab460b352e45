using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.IO;
using System.Text;
using System.Collections.Specialized;
using System.Reflection;

namespace Spire.Web
{
	using Spire.Web.Design;

	#region FlashCanvas
	/// <summary>
	/// A webcontrol which displays a flash movie.
	/// </summary>
	[DefaultProperty("MovieName")]
	[ToolboxData("<{0}:FlashCanvas runat=server></{0}:FlashCanvas>")]
	[Designer(typeof(FlashCanvasDesigner))]
	[ToolboxBitmap(typeof(FlashCanvas))]
	public class FlashCanvas: WebControl, INamingContainer
	{
		#region >>Declaration<<
		private const string m_defDir = "SpireFlashTemp/";
		private int m_MajorPluginVersion;
		private int m_MajorPluginVersionRevision;
		private int m_MinorPluginVersion;
		private int m_MinorPluginVersionRevision;
		private string m_CommandScriptUrl;

		private Mode m_AccessMode;

		private string m_DetectionAltUrl;
		private string m_DetectionContentUrl;

		private bool m_AutoPlay;
		private bool m_AutoLoop;

		private MovieAlign m_MovieAlign;

		private PageAlign m_PageAlign;

		private bool m_ShowMenu;
		private bool m_UseDeviceFonts;

		private bool m_LiveConnect;
		private NameValueCollection m_MovieVariables;
		private PlaceHolder m_NoScriptContainer;
		private PlaceHolder m_NoFlashContainer;

		protected string PostRenderNoScriptContent;
		protected string PostRenderNoFlashContent;
		internal string m_reserved = string.Empty;
		internal TimeSpan m_SlidingExpiration = TimeSpan.FromMinutes(10);
		private string m_FlashSource = string.Empty;
		private IWebChannel m_WebChannelSlink = null;
		private string m_MovieName = string.Empty;
        private Assembly m_CallingAssembly = Assembly.GetCallingAssembly();
		#endregion

		#region >>WebProperty<<

		/// <summary>
		/// Gets or sets the plugin version number for the indicated plugin. 
		/// For Version is 7.0.0.0
		/// </summary>
		[
		Category("Movie"),
		Bindable(false),
		Browsable(true),
		DefaultValue(7),
		Description("The first of numbers that make up the plugin's codebase.")
		]
		public int PluginMajorVersion
		{
			get
			{
				return m_MajorPluginVersion;
			}
			set
			{
				m_MajorPluginVersion = value;
			}
		}

		/// <summary>
		/// Gets or sets the plugin version number for the indicated plugin. 
		/// </summary>
		[
		Category("Movie"),
		Bindable(false),
		Browsable(true),
		DefaultValue(0),
		Description("The second of numbers that make up the plugin's codebase.")
		]
		public int PluginMajorVersionRevision
		{
			get
			{
				return m_MajorPluginVersionRevision;
			}
			set
			{
				m_MajorPluginVersionRevision = value;
			}
		}

		/// <summary>
		/// Gets or sets the plugin version number for the indicated plugin. 
		/// </summary>
		[
		Category("Movie"),
		Bindable(false),
		Browsable(true),
		DefaultValue(0),
		Description("The third of numbers that make up the plugin's codebase.")
		]
		public int PluginMinorVersion
		{
			get
			{
				return m_MinorPluginVersion;
			}
			set
			{
				m_MinorPluginVersion = value;
			}
		}

		/// <summary>
		/// Gets or sets the plugin version number for the indicated plugin. 
		/// </summary>
		[
		Category("Movie"),
		Bindable(false),
		Browsable(true),
		DefaultValue(0),
		Description("The fourth of numbers that make up the plugin's codebase.")
		]
		public int PluginMinorVersionRevision
		{
			get
			{
				return m_MinorPluginVersionRevision;
			}
			set
			{
				m_MinorPluginVersionRevision = value;
			}
		}

		/// <summary>
		/// Gets or sets whether allowing script access to the movie.
		/// </summary>
		[
		Category("Movie"),
		Bindable(false),
		Browsable(true),
		DefaultValue(Mode.SameDomain),
		Description("Determines whether allowing script access to the movie.")
		]
		public Mode AllowScriptAccess
		{
			get
			{
				return m_AccessMode;
			}
			set
			{
				m_AccessMode = value;
			}
		}

		/// <summary>
		/// Gets or sets the url of a script that is included before the flash movie.
		/// </summary>
		[
		Editor("System.Web.UI.Design.UrlEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor)),
		Bindable(false),
		DefaultValue(""),
		]
		private string CommandScriptUrl
		{
			set
			{
				m_CommandScriptUrl =  value;
			}
			get
			{
				return m_CommandScriptUrl;
			}
		}

		/// <summary>
		/// Gets or sets the dectetion's alternate url.
		/// </summary>
		[
		Editor("System.Web.UI.Design.UrlEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor)),
		Category("Movie"),
		Bindable(false),
		DefaultValue(""),
		Browsable(true),
		Description("Gets or sets the alternate url to download the flash plugin.")
		]
		public string AltPluginDownloadUrl
		{
			get
			{
				// Returns an empty string unless OutputType is SwfFileDetection, whatever value
				// was stored.
				if (OutputType != OutputType.SwfFileDetection)
					return "";
				return m_DetectionAltUrl;
			}
			set
			{
				m_DetectionAltUrl = value;
			}
		}


		/// <summary>
		/// Gets or sets the url of the flash content if the the visitor does not have Flash Player 7.  
		/// For example, GIF, JPEG, or PNG images or text that presents Flash content.
		/// </summary>
		[
		Editor("System.Web.UI.Design.UrlEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor)),
		Category("Movie"),
		Bindable(false),
		DefaultValue(""),
		Browsable(true),
		Description("Gets or sets the url to download the flash plugin.")
		]
		public string DetectionContentUrl
		{
			get
			{
				// Like AltPluginDownloadUrl, this is empty outside SwfFileDetection.
				if (OutputType != OutputType.SwfFileDetection)
					return "";
				return m_DetectionContentUrl;
			}
			set
			{
				m_DetectionContentUrl = value;
			}
		}


		/// <summary>
		/// Gets or sets whether plugin will auto install.
		/// </summary>
		[
		Bindable(false),
		Category("Movie"),
		Browsable(true),
		DefaultValue(false),
		Description("Gets or sets auto install the plugin.")
		]
		public bool AutoInstallPlugin
		{
			get
			{
				if (ViewState["autoinst"] == null)
				{
					ViewState["autoinst"] = false;
				}
				return (bool)ViewState["autoinst"];
			}
			set
			{
				ViewState["autoinst"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the flash movie's virtual path is wherever this control
		/// resides.
		/// </summary>
		[
		Bindable(false),
		Category("Movie"),
		Browsable(true),
		DefaultValue(""),
		Editor("System.Web.UI.Design.UrlEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor)),
		Description("Gets or sets the virtual path of the flash movie.")
		]
		public string MovieName
		{
			get
			{
				if (ViewState["moviename"] == null)
				{
					ViewState["moviename"] = string.Empty;
				}
				return (string)ViewState["moviename"];
			}
			set
			{
				ViewState["moviename"] = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the flash movie's plays automatically when delivered.
		/// </summary>
		[
		Bindable(false),
		Category("Movie"),
		Browsable(true),
		DefaultValue(true),
		Description("Gets or sets whether or not the flash movie will auto play.")
		]
		public bool AutoPlay
		{
			get
			{
				return m_AutoPlay;
			}
			set
			{
				m_AutoPlay = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the movie loops. True by default.
		/// </summary>
		[
		Bindable(false),
		Category("Movie"),
		Browsable(true),
		DefaultValue(true),
		Description("Gets or sets whether or not the flash movie will auto loop.")
		]
		public bool AutoLoop
		{
			get
			{
				return m_AutoLoop;
			}
			set
			{
				m_AutoLoop = value;
			}
		}

		/// <summary>
		/// Gets or sets the quality of the flash movie.
		/// </summary>
		[
		Bindable(false),
		Category("Appearance"),
		Browsable(true),
		DefaultValue(Quality.High),
		Description("The quality setting to play the flash movie.")
		]
		public Quality Quality
		{
			get
			{
				if (ViewState["quality"] == null)
				{
					ViewState["quality"] = Quality.High;
				}
				return (Quality)ViewState["quality"];
			}
			set
			{
				ViewState["quality"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the window mode of the flash movie.
		/// </summary>
		[
		Bindable(false),
		Category("Appearance"),
		Browsable(true),
		DefaultValue(WindowMode.Window),
		Description("The window mode of the flash movie.")
		]
		public WindowMode WindowMode
		{
			get
			{
				if (ViewState["winmode"] == null)
				{
					ViewState["winmode"] = WindowMode.Window;
				}
				return (WindowMode)ViewState["winmode"];
			}
			set
			{
				ViewState["winmode"] = value;
			}
		}

		/// <summary>
		/// Gets or sets the scale mode of the flash movie.
		/// </summary>
		[
		Bindable(false),
		Category("Appearance"),
		Browsable(true),
		DefaultValue(Scale.ShowAll),
		Description("The scale mode of the flash movie.")
		]
		public Scale ScaleMode
		{
			get
			{
				if (ViewState["scale"] == null)
				{
					ViewState["scale"] = Scale.ShowAll;
				}
				return (Scale)ViewState["scale"];
			}
			set
			{
				ViewState["scale"] = value;
			}
		}

		/// <summary>
		/// Gets or sets an HorizAlign enumeration value that indicates the horizontal alignment.
		/// </summary>
		[
		Bindable(false),
		Category("Movie"),
		Browsable(true),
		DefaultValue(HorizAlign.Center),
		Description("The flash horizontal alignment setting of the flash movie.")
		]
		public HorizAlign HorizAlign
		{
			get	
			{
				return m_MovieAlign.HorizAlign;
			}
			set
			{
				m_MovieAlign.HorizAlign = value;
			}
		}

		/// <summary>
		/// Gets or sets a VertAlign enumeration value that indicates the vertical alignment of the FlashMovie.
		/// </summary>
		[
		Bindable(false),
		Category("Movie"),
		Browsable(true),
		DefaultValue(VertAlign.Center),
		Description("The flash vertical alignment setting of the flash movie.")
		]
		public VertAlign VertAlign
		{
			get	
			{
				return m_MovieAlign.VertAlign;
			}
			set
			{
				m_MovieAlign.VertAlign = value;
			}
		}
					
		private string MovieAlignmentName
		{
			get
			{
				return m_MovieAlign.ToString();
			}
		}

		/// <summary>
		/// Gets or sets an PageAlign enumeration value that indicates the page alignment of the FlashMovie.
		/// </summary>
		[
		Bindable(false),
		Category("Movie"),
		Browsable(true),
		DefaultValue(PageAlign.None),
		Description("The page alignment of the flash movie.")
		]
		public PageAlign PageAlign
		{
			get	
			{
				return m_PageAlign;
			}
			set
			{
				m_PageAlign = value;
			}
		}

		/// <summary>
		/// Gets or sets the output type of the FlashCanvas to the browser.
		/// </summary>
		[
		Bindable(false),
		Category("Movie"),
		Browsable(true),
		DefaultValue(OutputType.SwfFile),
		Description("The output type of the FlashCanvas to the browser")
		]
		public OutputType OutputType
		{
			get
			{
				if (ViewState["otype"] == null)
				{
					ViewState["otype"] = OutputType.SwfFile;
				}
				return (OutputType)ViewState["otype"];
			}
			set
			{
				ViewState["otype"] = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the menu of the movie is shown. True by default.
		/// </summary>
		[
		Bindable(false),
		Category("Movie"),
		Browsable(true),
		DefaultValue(true),
		Description("Determines the menu of the flsh movie.")
		]
		public bool IsShowMenu
		{
			get
			{
				return m_ShowMenu;
			}
			set
			{
				m_ShowMenu = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the device font is used.
		/// </summary>
		[
		Bindable(false),
		Category("Movie"),
		Browsable(true),
		DefaultValue(false),
		Description("Determines the flash move uses device fonts.")
		]
		public bool DeviceFont
		{
			get
			{
				return m_UseDeviceFonts;
			}
			set
			{
				m_UseDeviceFonts = value;
			}
		}

		/// <summary>
		/// Gets or sets the background color of the flash movie.
		/// </summary>
		[
		Bindable(false),
		Category("Movie"),
		Browsable(true),
		DefaultValue(typeof(System.Drawing.Color),"#ffffff"),
		Description("The background color of flash movie.")
		]
		public System.Drawing.Color MovieBackgroundColor
		{
			get
			{
				if (ViewState["moviebgcolor"] == null)
				{
					ViewState["moviebgcolor"] = System.Drawing.Color.White;
				}
				return (System.Drawing.Color)ViewState["moviebgcolor"];
			}
			set 
			{
				ViewState["moviebgcolor"] = value;
			}
		}

		/// <summary>
		/// Gets or sets whether or not LiveConnect support is enabled or disabled.
		/// </summary>
		[
		Bindable(false),
		Category("Movie"),
		Browsable(true),
		DefaultValue(false),
		Description("Gets or sets the LiveConnect parameter.")
		]
		public bool IsLiveConnect
		{
			get
			{
				return m_LiveConnect;
			}
			set
			{
				m_LiveConnect = value;
			}
		}

		/// <summary>
		/// Gets or sets variables to the flash movie.
		/// </summary>
		[
		Category("Movie"),
		Browsable(false),
		Description("Gets or sets variables to the flash movie.")
		]
		public NameValueCollection MovieVars
		{
			get
			{
				return m_MovieVariables;
			}
			set
			{
				m_MovieVariables = value;
			}
		}

		/// <summary>
		/// Gets the placeholder that holds the no script content.
		/// </summary>
		[Browsable(false)]
		public PlaceHolder NoScriptContainer
		{
			get
			{
				return m_NoScriptContainer;
			}
			set
			{
				m_NoScriptContainer = value;
			}
		}

		/// <summary>
		/// Gets the placeholder that holds the no flash plugin content.
		/// </summary>
		[Browsable(false)]
		public PlaceHolder NoFlashContainer
		{
			get
			{
				return m_NoFlashContainer;
			}
			set
			{
				m_NoFlashContainer = value;
			}
		}

		private string PluginVersion 
		{
			get
			{
				// Produces a comma-separated version for the codebase, such as "7,0,0,0" with the
				// defaults.
				return PluginMajorVersion+ ","+ PluginMajorVersionRevision+","+PluginMinorVersion+","+PluginMinorVersionRevision;
			}
		}

		private string PluginDownloadUrl
		{
			get
			{
				return "http://fpdownload.macromedia.com/pub/shockwave/cabs/flash/swflash.cab#version="+PluginVersion;
			}
		}
		/// <summary>
		/// Gets or sets the expiration time for temporary flash file.
		/// </summary>
		[
		Category("Movie"),
		Description("Gets or sets expiration time for temporary flash file.")
		]
		public TimeSpan ExpirationTime
		{
			get
			{
				return m_SlidingExpiration;
			}
			set
			{
				// Negative spans are clamped to zero.
				if (value.CompareTo(TimeSpan.Zero)<0)
				{
					m_SlidingExpiration = TimeSpan.Zero;
				}
				else
				{
					m_SlidingExpiration = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the name of Flash Movie component.
		/// </summary>
		[
		Bindable(false),
		Category("Movie"),
		Description("Gets or sets the name of the Flash Movie component."),
		Editor("Spire.Web.Design.FlashNameEditor", typeof(System.Drawing.Design.UITypeEditor))
		]
		public string FlashComponent
		{
			get
			{
				return m_FlashSource;
			}
			set
			{
				m_FlashSource = value;
			}
		}

        /// <summary>
        /// Resolves the component lazily on first read. A null result is not cached, so every later
        /// read tries the lookup again.
        /// </summary>
        internal IWebChannel WebChannelSlink
        {
            get 
            {
                if (m_WebChannelSlink == null)
                {
                    GetWebFlash(false);
                }
                return m_WebChannelSlink;
            }
        }
		#endregion

		#region >>WebProperty Hidden From Designer, Browsing and Intellisense<<

		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override string AccessKey
		{
			get { return base.AccessKey; }
			set { base.AccessKey = value; }
		}
	
		/// <summary>
		/// Never use.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override Color BackColor
		{
			get { return base.BackColor; }
			set { base.BackColor = value; }
		}

		/// <summary>
		/// Never use.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override Color BorderColor
		{
			get { return base.BorderColor; }
			set { base.BorderColor = value; }
		}

		/// <summary>
		/// Never use.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override BorderStyle BorderStyle
		{
			get { return base.BorderStyle; }
			set { base.BorderStyle = value; }
		}

		/// <summary>
		/// Never use.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override Unit BorderWidth
		{
			get { return base.BorderWidth; }
			set { base.BorderWidth = value; }
		}

		/// <summary>
		/// Never use.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override string CssClass
		{
			get { return base.CssClass; }
			set { base.CssClass = value; }
		}

		/// <summary>
		/// Never use.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override bool Enabled
		{
			get { return base.Enabled; }
			set { base.Enabled = value; }
		}

		/// <summary>
		/// Never use.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override FontInfo Font
		{
			get { return base.Font; }
		}

		/// <summary>
		/// Never use.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override Color ForeColor
		{
			get { return base.ForeColor; }
			set { base.ForeColor = value; }
		}

		/// <summary>
		/// Never use.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override short TabIndex
		{
			get { return base.TabIndex; }
			set { base.TabIndex = value; }
		}

		/// <summary>
		/// Never use.
		/// </summary>
		[Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public override string ToolTip
		{
			get { return base.ToolTip; }
			set { base.ToolTip = value; }
		}

		#endregion

		/// <summary>
		/// When a component is linked, the movie comes from a generated temporary file; otherwise
		/// MovieName is used as it stands.
		/// </summary>
		private string GetMovieName()
		{
			if (m_WebChannelSlink != null)
			{
				return GetTempFlashFileName();
			}
			else
			{
				return MovieName;
			}			
		}

		#region CONSTRUCTOR
		/// <summary>
		/// EnsureChildControls in the constructor replaces the placeholders created in
		/// InitializeControl with the ones named in CreateChildControls. Any content should be
		/// added after construction.
		/// </summary>
		public FlashCanvas()
		{
			InitializeControl();

			EnsureChildControls();
		}
 
        /// <summary>
        /// Get calling assembly.
        /// </summary>
        /// <returns>Assembly instance.</returns>
        [
		EditorBrowsable(EditorBrowsableState.Never)
		]
        public virtual Assembly GetCallingAssembly() 
        {
            return m_CallingAssembly;
        }
		#endregion

		#region >>Methods<<

		/// <summary>
		/// Destory the object.
		/// </summary>
		public override void Dispose()
		{
			base.Dispose();
		}
		/// <summary>
		/// Initialize the fields of the control with their default values.
		/// </summary>
		protected void InitializeControl()
		{
			m_CommandScriptUrl =  string.Empty;
			m_AutoPlay = true;
			m_AutoLoop = true;

			m_MovieAlign = new MovieAlign(HorizAlign.Center,VertAlign .Center);
			m_PageAlign = PageAlign.None;

			m_ShowMenu = true;
			m_UseDeviceFonts = false;

			m_LiveConnect = false;
			m_MovieVariables =  new NameValueCollection();
			PostRenderNoScriptContent = string.Empty;
			PostRenderNoFlashContent = string.Empty;
		
			m_NoFlashContainer = new PlaceHolder();
			m_NoScriptContainer = new PlaceHolder();
			m_MajorPluginVersion = 7;
			m_MajorPluginVersionRevision = 0;

			m_MinorPluginVersion = 0;
			m_MinorPluginVersionRevision = 0;
			m_AccessMode = Mode.SameDomain;

			m_DetectionAltUrl = string.Empty;
			m_DetectionContentUrl = string.Empty;
		}

		/// <summary>
		/// add no script and no flash plugin content to the control.
		/// </summary>
		protected override void CreateChildControls()
		{
			//
			//Add NoScriptContents
			//
			m_NoScriptContainer = new PlaceHolder();
			m_NoScriptContainer.ID = "NoScriptContainer";
			Controls.Add(m_NoScriptContainer);
			//
			//Add NoFlashContents
			//
			m_NoFlashContainer = new PlaceHolder();
			m_NoFlashContainer.ID = "NoFlashContainer";
			Controls.Add(m_NoFlashContainer);

			base.CreateChildControls();
		}

		/// <summary>
		/// Render the NoScriptContainer and NoFlashContainer content.
		/// </summary>
		/// <param name="writer">A StringWriter object.</param>
		protected override void RenderChildren(HtmlTextWriter writer)
		{
			// Each child is rendered into a string instead of to the page. Output goes only where
			// Render places it, inside script or NOSCRIPT blocks.
			foreach(Control c in Controls)
			{
				StringWriter sw = new StringWriter();
				HtmlTextWriter tw = new HtmlTextWriter(sw);
				c.RenderControl(tw);
				StringBuilder sb = sw.GetStringBuilder();
				if(c.ID =="NoFlashContainer" )
				{
					PostRenderNoFlashContent = sb.ToString();
				}
				else if (	c.ID == "NoScriptContainer")
				{
					PostRenderNoScriptContent= sb.ToString();
				}
			}
		}

		/// <summary>
		/// Render the FlashCanvas control to the given StringWriter object.
		/// </summary>
		/// <param name="writer">A HtmlTextWriter object.</param>
		protected override void Render(HtmlTextWriter writer)
		{
			// Rendering the children first fills PostRenderNoScriptContent and
			// PostRenderNoFlashContent, which the script output below writes into NOSCRIPT and the
			// fallback branch.
			RenderChildren(writer);
			m_MovieName = string.Empty;
			m_MovieName = GetMovieName();
			// An empty movie name renders nothing at all, not even the fallback content.
			if(m_MovieName == null || m_MovieName.Length == 0)
				return;

			if( CommandScriptUrl != string.Empty )
			{
				writer.WriteLine("<script language=\"javascript\" src=\"{0}\"></script>", CommandScriptUrl);
			}

			switch( OutputType )
			{
				case OutputType.PluginDectionScript:
					SavePluginDetectionScript(writer);
					break;
				case OutputType.SwfFileDetection:
					RenderSWFDetectionScript(writer);
					break;
				case OutputType.SwfFile:
				default:
					SaveSwfFileScript(writer);
					break;
			}	
		}

		/// <summary>
		/// Write the parameter for the flash control.
		/// </summary>
		/// <param name="writer"> A HtmlTextWriter instance</param>
		private void WriteFlashParameter(HtmlTextWriter writer)
		{
			WriteFlashParameter(writer,false);
		}
		
		/// <summary>
		/// Write the parameter for the flash control.
		/// </summary>
		/// <param name="writer"> A HtmlTextWriter instance</param>
		/// <param name="IsScript"> Bool value</param>
		private void WriteFlashParameter(HtmlTextWriter writer,bool IsScript)
		{
			// When IsScript is true each line ends with a backslash. This continues the
			// single-quoted string inside the surrounding document.write call across line breaks,
			// so every line in script mode must keep that suffix.
			writer.WriteLine(IsScript?"\\":"");
			writer.WriteLine(IsScript?"\\":"");
			//<!---MOVIE HEADER INFORMATION--->
			writer.WriteLine("<PARAM NAME=movie VALUE=\"" + m_MovieName + GetFlashVars()+ "\"> " + (IsScript?"\\":""));
			// Parameters equal to the player's own defaults are left out, and only the values that
			// differ are written.
			if((!(AutoPlay)))
			{
				writer.WriteLine("<PARAM NAME=play VALUE=" + AutoPlay.ToString().ToLower() +" > "+ (IsScript?"\\":"")) ;
			}
			if((!(AutoLoop)))
			{
				writer.WriteLine("<PARAM NAME=loop VALUE=" + AutoLoop.ToString().ToLower() +" > "+ (IsScript?"\\":"")) ;
			}
			if((!(IsShowMenu)))
			{
				writer.WriteLine("<PARAM NAME=menu VALUE=" + IsShowMenu.ToString().ToLower() +" > "+ (IsScript?"\\":"")) ;
			}
			if(ScaleMode != Scale.ShowAll)
			{
				writer.WriteLine("<PARAM NAME=scale VALUE=" + ScaleMode.ToString().ToLower()+" > "+ (IsScript?"\\":"")) ;
			}
			if(WindowMode !=  WindowMode.Window)
			{
				writer.WriteLine("<PARAM NAME=wmode VALUE=" + WindowMode.ToString().ToLower()+" > "+ (IsScript?"\\":""));
			}
			if(DeviceFont)
			{
				writer.WriteLine("<PARAM NAME=devicefont VALUE=" + DeviceFont.ToString().ToLower()+" > "+ (IsScript?"\\":"")) ;
			}

			string AlignValue = MovieAlignmentName;

			if((AlignValue!=""))
			{
				writer.WriteLine("<PARAM NAME=salign VALUE="+ AlignValue+" > "+ (IsScript?"\\":""));
			}
			writer.WriteLine("<PARAM NAME=quality VALUE=" + Quality.ToString ()+ "> "+ (IsScript?"\\":"")) ;
			// ToArgb puts alpha in the top byte. For opaque colors the hex has eight digits, such
			// as "ffff0000" for red, and dropping the first two leaves "ff0000". Black is the
			// exception: its value gives "ff000000", which keeps "000000".
			string bgColorValue = MovieBackgroundColor.ToArgb().ToString("x");
			if(bgColorValue.Length>6)
			{
				bgColorValue = bgColorValue.Substring(2);
			}
			writer.WriteLine("<PARAM NAME=bgcolor VALUE=#" + bgColorValue+"> "+ (IsScript?"\\":"")) ;
			writer.WriteLine( "<PARAM NAME=\"allowScriptAccess\" value=\"" + AllowScriptAccess + "\" >" +  (IsScript?"\\":""));
			writer.WriteLine(IsScript?"\\":"");
		}


		/// <summary>
		/// Save a variable's pair for the flash embed control.
		/// </summary>
		/// <param name="writer"></param>
		protected virtual void SaveFlashEmbedParameters(HtmlTextWriter writer)
		{
			if (!AutoPlay)
			{
				writer.WriteLine("play=\"" + AutoPlay.ToString().ToLower() +"\" ");
			}

			if (!AutoLoop)
			{
				writer.WriteLine("loop=\"" + AutoLoop.ToString().ToLower() +"\" ");
			}

			if (!IsShowMenu)
			{
				writer.WriteLine("menu=\"" + IsShowMenu.ToString().ToLower() +"\" ");
			}

			if (ScaleMode != Scale.ShowAll)
			{
				writer.WriteLine("scale=\"" + ScaleMode.ToString().ToLower()+"\" ");
			}


			if(WindowMode !=  WindowMode.Window)
			{
				writer.WriteLine("wmode=\"" + WindowMode.ToString().ToLower()+"\" ");
			}

			if (DeviceFont)
			{
				writer.WriteLine("devicefont=\"" + DeviceFont.ToString().ToLower()+"\" ");
			}

			string AlignValue = MovieAlignmentName;

			if((AlignValue!=""))
			{
				writer.WriteLine("salign=\"" + AlignValue+"\" ");
			}
			writer.WriteLine("quality=\"" + Quality.ToString ().ToLower()+ "\" ");
			string bgColorValue = MovieBackgroundColor.ToArgb().ToString("x");
			if (bgColorValue.Length>6)
				bgColorValue = bgColorValue.Substring(2);
			writer.WriteLine("bgcolor=\"#" + bgColorValue+"\" ");
			writer.WriteLine("allowScriptAccess=\""+AllowScriptAccess+"\" ");
		}

		/// <summary>
		/// Get the variables for the flash control
		/// </summary>
		/// <returns>Variable string</returns>
		protected virtual string GetFlashVars()
		{
			string FlashVars = "";
			// Builds a query string such as "?a=1&b=2" that is appended to the movie URL. Names
			// and values are not encoded, and an empty collection yields an empty string.
			if (MovieVars.Count > 0)
			{
				FlashVars = FlashVars + "?";
				foreach (string Name in MovieVars.Keys)
				{
					FlashVars = FlashVars + Name + '=' + MovieVars[Name] + '&';
				}
				// Removes the trailing '&' left by the loop.
				FlashVars = FlashVars.Remove(FlashVars.Length - 1, 1);
			}
			return FlashVars;
		}

		/// <summary>
		/// Save the variables for the flash control in some page.
		/// </summary>
		/// <param name="writer">A HtmlTextWriter instance</param>
		protected virtual void SavelashMovieVariables(HtmlTextWriter writer)
		{
			if (MovieVars.Count > 0)
			{
				string Vars = "";
				writer.Write("?");
				foreach (string Name in MovieVars.Keys)
				{
					Vars = Vars + Name + '=' + MovieVars[Name] + '&';
				}
				Vars = Vars.Remove(Vars.Length - 1, 1);
				writer.Write(Vars);
			}
		}

		/// <summary>
		/// Save script to detection the special plugin and output special Swf file.
		/// </summary>
		/// <param name="writer">A HtmlTextWriter instance</param>
		protected void SavePluginDetectionScript(HtmlTextWriter writer)
		{
			// The designer cannot run the detection script, so it shows the plain object markup
			// instead.
			if (Site != null	&& Site.DesignMode	)
			{
				SaveSwfFileScript(writer);
				return;
			}

			writer.WriteLine("<SCRIPT LANGUAGE=JavaScript1.1>");

			writer.WriteLine("<!--");

			SavePluginDetectionDeclaration(writer,PluginMajorVersion);

			//
			//Can you play this flash file?
			//
			SavePluginDetectionBlock(writer);

			//
			//Display swf file
			//
			SaveContentDisplayBlock(writer);

			writer.WriteLine("//-->");
			writer.WriteLine("</SCRIPT>");
			//
			//Then brower was  unable to execute JScript.
			//
			writer.WriteLine("<NOSCRIPT>");
			writer.Write(PostRenderNoScriptContent);
			writer.WriteLine("</NOSCRIPT>");
		}

		/// <summary>
		/// onPrerenderfunction to handle property changes.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPreRender (EventArgs e)
		{
			//
			//Get SlinkStream.
			//
			GetWebFlash(false);
			// The component is resolved here so the temporary file name is ready before Render.
			base.OnPreRender (e);
		}


		/// <summary>
		/// Retrieve the html header.
		/// </summary>
		/// <param name="IsScript">true for Javascript</param>
		/// <returns>html header</returns>
		private string WriteHeader(Style style,bool IsScript)
		{
			StringWriter sw = new StringWriter(); // create ...
			HtmlTextWriter hw = new HtmlTextWriter( sw ); // ... the source of the HTML
			// The style attributes can only be rendered onto a tag, so a throwaway "trick" tag is
			// opened and then stripped, leaving just the attribute text.
			style.AddAttributesToRender(hw) ;
			//created dummy tag so that attibute gets rendered
			hw.RenderBeginTag("trick");
			//
			//Get attributes like "style=XXX;XXXX: XXX" " 
			//
			string HtmlString = sw.ToString();
			//
			//when it was initiated as <trick> it remains the same..
			//
			HtmlString = HtmlString.Replace("<trick>","");
			//
			//Remove some stuff...
			//
			HtmlString = HtmlString.Replace("\r","");
			HtmlString = HtmlString.Replace("\n","");
			HtmlString = HtmlString.Replace("<trick ","");
			HtmlString = HtmlString.Replace(">","");
			// In script mode the attribute name and quotes are removed so the style value can be
			// embedded within a quoted JavaScript string.
			if(IsScript)
			{
				HtmlString = HtmlString.Replace("style=","");
				HtmlString = HtmlString.Replace("\"","");
			}
			
			return HtmlString;
		}

		/// <summary>
		/// Save flash script into the current diretory.
		/// </summary>
		/// <param name="writer">HtmlTextWriter instance.</param>
		protected void SaveSwfFileScript(HtmlTextWriter writer)
		{
			writer.WriteLine("<OBJECT classid=\"clsid:d27cdb6e-ae6d-11cf-96b8-444553540000\" codebase=\"" + PluginDownloadUrl+ "\"");
			//
			//Get attributes like "style=XXX;XXXX: XXX" " 
			//
			string left = Style["LEFT"];
			string top = Style["TOP"];
			string zIndex = Style["Z-INDEX"];

			// Position comes from the LEFT, TOP and Z-INDEX style keys, so the movie is always
			// absolutely positioned. Missing keys leave empty values.
			string Style1 = "style=\"" + "Z-INDEX:"+zIndex +"; LEFT: "+left+"; WIDTH: "+ Width + "; POSITION: absolute; TOP: "+top+"; HEIGHT: "+ Height+"\"";
			writer.WriteLine(Style1 );

			writer.WriteLine("id=\"" + ID + "\" ALIGN=\"" + PageAlign.ToString().ToLower() + "\">")	; 

			WriteFlashParameter(writer);

			// The EMBED fallback is written for every browser except Internet Explorer on Windows,
			// which uses the OBJECT. Without a request or a User-Agent both are written.
			if ((System.Web.HttpContext.Current?.Request.UserAgent ?? "").ToLower().IndexOf("msie")<0 || (System.Web.HttpContext.Current?.Request.UserAgent ?? "").ToLower().IndexOf("mac")>=0 )
			{
				writer.WriteLine("<EMBED src=\"" + m_MovieName + GetFlashVars() + "\" ");

				SaveFlashEmbedParameters(writer);

				writer.Write("swLiveConnect=" + IsLiveConnect.ToString ().ToUpper() + " ");
				//
				//Height Width... and other properties
				//
				Style1 = "LEFT=\"" + left+"\" TOP=\"" + top+" \" WIDTH=\"" + Width + "\" HEIGHT=\"" + Height + "\" ";
				writer.Write(Style1);
				//
				//Name ... pluginspage
				//
				writer.WriteLine("id=\"" + ID + "\" ALIGN=\"" + PageAlign.ToString().ToLower() + "\"")	; 
				writer.Write("TYPE=\"application/x-shockwave-flash\" ");
				writer.WriteLine("PLUGINSPAGE=\"http://www.macromedia.com/go/getflashplayer\"></EMBED>");
			}

			writer.WriteLine("</OBJECT>");
		}

		/// <summary>
		/// Save the script for detection the flash plugin in some page.
		/// </summary>
		/// <param name="writer">HtmlTextWriter instance.</param>
		protected void RenderSWFDetectionScript(HtmlTextWriter writer)
		{
			//
			//Set detection flash parameters
			//
			MovieVars.Add("contentVersion",Convert.ToString(PluginMajorVersion));
			MovieVars.Add("contentMajorRevision",Convert.ToString(PluginMajorVersionRevision));
			MovieVars.Add("contentMinorRevision",Convert.ToString(PluginMinorVersion));
			MovieVars.Add("allowFlashAutoInstall",AutoInstallPlugin.ToString());

			// The content and alternate URLs are passed only outside the designer.
			if (Site == null	|| !Site.DesignMode	)
			{
				MovieVars.Add("flashContentURL",DetectionContentUrl);
				MovieVars.Add("altContentURL",AltPluginDownloadUrl);
			}

			//
			//Writer Header
			//
			writer.WriteLine("<OBJECT classid=\"clsid:d27cdb6e-ae6d-11cf-96b8-444553540000\" codebase=\"http://fpdownload.macromedia.com/pub/shockwave/cabs/flash/swflash.cab#version=4,0,0,0\" ");
			//
			//Get attributes like "style=XXX;XXXX: XXX" " 
			//
			string left = Style["LEFT"];
			string top = Style["TOP"];
			string zIndex = Style["Z-INDEX"];

			string Style1 = "style=\"" + "Z-INDEX:"+zIndex +"; LEFT: "+left+"; WIDTH: "+ Width + "; POSITION: absolute; TOP: "+top+"; HEIGHT: "+ Height+"\"";
			writer.WriteLine(Style1 );

			writer.WriteLine("id=\"" + ID + "\" ALIGN=\"" + PageAlign.ToString().ToLower() + "\">")	; 

			WriteFlashParameter(writer);

			if ((System.Web.HttpContext.Current?.Request.UserAgent ?? "").ToLower().IndexOf("msie")<0 || (System.Web.HttpContext.Current?.Request.UserAgent ?? "").ToLower().IndexOf("mac")>=0 )
			{
				writer.WriteLine("<EMBED src=\"" + m_MovieName + GetFlashVars() + "\" ");

				SaveFlashEmbedParameters(writer);
				writer.Write("swLiveConnect=" + IsLiveConnect.ToString ().ToUpper() + " ");
				//
				//Height Width... and other properties
				//
				Style1 = "LEFT=\"" + left+"\" TOP=\"" + top+" \" WIDTH=\"" + Width + "\" HEIGHT=\"" + Height + "\" ";
				writer.Write(Style1);
				//
				//Name ... pluginspage
				//
				writer.Write("TYPE=\"application/x-shockwave-flash\" ");
				writer.WriteLine("PLUGINSPAGE=\"http://www.macromedia.com/shockwave/download/index.cgi?P1_Prod_Version=ShockwaveFlash\"></EMBED>");
			}

			writer.WriteLine("</OBJECT>");
		}
		/// <summary>
		/// Save the flash plugin's vesion's declaration block.
		/// </summary>
		/// <param name="writer">HtmlTextWriter instance</param>
		/// <param name="version">The plugin version's number you like to detection</param>
		protected virtual void SavePluginDetectionDeclaration(HtmlTextWriter writer,int version)
		{
			writer.WriteLine("var MM_dectionVersion = "+ version+ ";");
			writer.WriteLine("var plugin = (navigator.mimeTypes && navigator.mimeTypes[\"application/x-shockwave-flash\"]) ?");
			writer.WriteLine("navigator.mimeTypes[\"application/x-shockwave-flash\"].enabledPlugin : 0;");
		}
		
		/// <summary>
		/// Save the flash plugin's vesion detect scripts.
		/// </summary>
		/// <param name="writer">HtmlTextWriter instance</param>
		protected virtual void SavePluginDetectionBlock(HtmlTextWriter writer)
		{
			//NN 3+ PI 3+ & IE 4+
			writer.WriteLine("if ( plugin ) {");
			// Takes the last numeric word of the plugin description as the installed version, then
			// compares it with the required major version.
			writer.WriteLine("var words = navigator.plugins[\"Shockwave Flash\"].description.split(\" \");");
			writer.WriteLine("for (var i = 0; i < words.length; ++i)");
			writer.WriteLine("{");
			writer.WriteLine("if (isNaN(parseInt(words[i])))");
			writer.WriteLine("continue;");
			writer.WriteLine("var MM_pluginVersion = words[i];");
			writer.WriteLine("}");
			writer.WriteLine("var MM_IsCanPlay = MM_pluginVersion >= MM_dectionVersion;");
			writer.WriteLine("}");
			writer.WriteLine("else if (navigator.userAgent && navigator.userAgent.indexOf(\"MSIE\")>=0");
			writer.WriteLine("&& (navigator.appVersion.indexOf(\"Win\") != -1)) {");
			// The script tag name is split so the browser does not end the enclosing script block
			// early. On Windows IE, a VBScript CreateObject call probes for the versioned ActiveX
			// object.
			writer.WriteLine("document.write('<SCR' + 'IPT LANGUAGE=VBScript\\> \\n');");
			writer.WriteLine("document.write('on error resume next \\n');");
			writer.Write("document.write('MM_IsCanPlay = ( IsObject(CreateObject(\"ShockwaveFlash.ShockwaveFlash.\" & MM_dectionVersion)))");
			writer.WriteLine("\\n');");
			writer.WriteLine("document.write('</SCR' + 'IPT\\> \\n');");
			writer.WriteLine("}");
		}

		/// <summary>
		/// Save the scripts if browser can play the flash plugin.
		/// </summary>
		/// <param name="writer">HtmlTextWriter instance</param>
		protected virtual void SaveFlashCanPlayBlock(HtmlTextWriter writer)
		{
			writer.WriteLine("document.write('<OBJECT classid=\"clsid:d27cdb6e-ae6d-11cf-96b8-444553540000\"');");
			writer.WriteLine("document.write('  codebase=\"" + PluginDownloadUrl + "\" ');");
			writer.Write("document.write(' \\");
			string left = Style["LEFT"];
			string top = Style["TOP"];
			string zIndex = Style["Z-INDEX"];

			string Style1 = "style=\"" + "Z-INDEX:"+zIndex +"; LEFT: "+left+"; WIDTH: "+ Width + "; POSITION: absolute; TOP: "+top+"; HEIGHT: "+ Height+"\"";
			writer.WriteLine(Style1 + "\\");

			writer.WriteLine("id=\"" + ID + "\" ALIGN=\"" + PageAlign.ToString().ToLower() + "\">'); ");

			writer.WriteLine("document.write(' \\");
			//Display swfmovice with flash parameter
			WriteFlashParameter(writer,true);
			writer.WriteLine("  ');");

			if ((System.Web.HttpContext.Current?.Request.UserAgent ?? "").ToLower().IndexOf("msie")<0 || (System.Web.HttpContext.Current?.Request.UserAgent ?? "").ToLower().IndexOf("mac")>=0 )
			{
				writer.Write("document.write(' <EMBED src=\"" + m_MovieName + GetFlashVars() + "\" ");

				// Each attribute line ends with a backslash, so it stays inside the script string.
				StringWriter embed = new StringWriter();
				SaveFlashEmbedParameters(new HtmlTextWriter(embed));
				writer.Write(embed.ToString().Replace(embed.NewLine, "\\" + embed.NewLine));

				writer.WriteLine("  ');");
				writer.Write("document.write(' swLiveConnect=" + IsLiveConnect.ToString().ToUpper() + " ");

				//Height Width... and other properties
				Style1 = "LEFT=\"" + left+"\" TOP=\"" + top+" \" WIDTH=\"" + Width + "\" HEIGHT=\"" + Height + "\" ";
				writer.Write(Style1);

				//Name ... pluginspage
				writer.WriteLine("NAME=\"" + m_MovieName + "\" ALIGN=\"" + PageAlign.ToString().ToLower() + "\"')"	+ ";") ; 
				writer.WriteLine("document.write(' TYPE=\"application/x-shockwave-flash\" PLUGINSPAGE=\"http://www.macromedia.com/go/getflashplayer\">');");
				writer.WriteLine("document.write(' </EMBED>');");
			}
			
			writer.WriteLine("document.write(' </OBJECT>');");
		}

		/// <summary>
		/// Save the scripts if browser can not play the flash plugin.
		/// </summary>
		/// <param name="writer"></param>
		protected void SaveFlashCanNotPlayBlock(HtmlTextWriter writer)
		{
			// When the no-flash placeholder has no controls, the else branch is left empty and
			// nothing is shown.
			if( m_NoFlashContainer.HasControls() )
			{
				string Line ="";
				// Backslashes are escaped before single quotes. Doing it in the other order would
				// double the backslashes added for the quotes and break the JavaScript string
				// literals.
				StringReader sr = new StringReader(PostRenderNoFlashContent.Replace("\\","\\\\").Replace("'","\\'"));

				while((Line=sr.ReadLine())!=null)
				{
					writer.Write("document.write('");
					writer.Write(Line);
					writer.WriteLine ("');");
				}
			}
		}
		
		/// <summary>
		/// Save the flash embed block response to client.
		/// </summary>
		/// <param name="writer">HtmlTextWriter instance.</param>
		protected virtual void SaveContentDisplayBlock(HtmlTextWriter writer)
		{
			writer.WriteLine( "if ( MM_IsCanPlay ) {" );
			SaveFlashCanPlayBlock(writer);
			writer.WriteLine( "} else{" );
			SaveFlashCanNotPlayBlock(writer);
			writer.WriteLine( "}" );
		}

		/// <summary>
		/// Determines whether the ExpirationTime is default value or not.
		/// </summary>
		/// <returns></returns>
		[
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never)
		]
		public bool IsExpirationTime() 
		{
			// Tells the designer serializer whether to persist the value. This must stay in step
			// with the ten-minute field default and ResetExpirationTime.
			return !ExpirationTime.Equals(TimeSpan.FromMinutes(10));
		}

		/// <summary>
		/// Reset the ExpirationTime property to the default value.
		/// </summary>
		[
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never)
		]
		public void ResetExpirationTime() 
		{
			ExpirationTime = TimeSpan.FromMinutes(10);
		}

        internal void CreateTempFlashFile(string fileName)
        {
            if (m_WebChannelSlink != null)
            {
                m_WebChannelSlink.SaveToFile(fileName);
            }
        }
		/// <summary>
		/// Builds the temporary movie file name and, when the folder can be created, deletes every
		/// file in it. The file is written only when fd.FileExists is false, and then its time is
		/// stamped with the sliding expiration. The returned name is what the markup uses as the
		/// movie source.
		/// </summary>
		private string GetTempFlashFileName()
		{
			FlashDirectory fd = new FlashDirectory(Page,m_reserved, m_defDir,MovieFileName());
			if (fd.CreateFlashDirectory())
			{
				fd.DeleteAllFiles("*.*");
				
				if(!fd.FileExists)
				{
					CreateTempFlashFile(fd.MapPath);
				}
				fd.ModifyDateTime(m_SlidingExpiration);
			}
			return fd.FlashFileName;
		}
		private string MovieFileName()
		{
			// The name is "c1f_" followed by the width, height and hash code in lowercase hex,
			// then ".swf". For example, a 300 by 200 control whose hash is 255 gives
			// "c1f_12c_c8_ff.swf". The "c1f_" prefix is the one DeleteTempFiles matches, so the
			// two must change together.
			return string.Format("{0}_{1:x}_{2:x}_{3:x}{4}","c1f",	(int)Width.Value,(int)Height.Value,MovieHashCode(),".swf");
		}

		/// <summary>
		/// Prefers the hash of the linked channel over the control's own hash, so each source
		/// component maps to its own file name.
		/// </summary>
		private int MovieHashCode()
		{
			if (m_WebChannelSlink != null)
			{
				return m_WebChannelSlink.GetHashCode();
			}
			else
			{
				return GetHashCode();
			}
		}

		private void DeleteTempFiles(string FilePath)
		{

			DirectoryInfo di = new DirectoryInfo(FilePath);
			FileInfo[] files = di.GetFiles("c1f_*.*");
			foreach(FileInfo fi in files)
			{
				// Deletes only "c1f_" files whose last write is older than ExpirationTime.
				// ModifyDateTime pushes a file's time forward so the file stays alive.
				if(DateTime.Now.Subtract(fi.LastWriteTime) > ExpirationTime) 
				{
					fi.Delete();
				}
			}
		}

		internal void ComponentNotFoundMessage()
		{
			System.Windows.Forms.MessageBox.Show(this.Site.Name+": Spire.Flash Component" + m_FlashSource + " can not be found in the open documents","C1 Flash Error");
		}

		/// <summary>
		/// Resolves FlashComponent to an IWebChannel and caches it in m_WebChannelSlink. The cache
		/// is cleared first, so a failed lookup leaves it null rather than stale. An empty
		/// FlashComponent always returns null.
		/// </summary>
		internal IWebChannel GetWebFlash(bool IsMessage)
		{
			//
			//Clear any exist SlinkStream
			//
			m_WebChannelSlink = null;
			//
			//Check the FlashComponent property
			//
			if ( m_FlashSource.Length == 0 )
					return null;
			//
			//In Preview Page.
			//
			if (Site == null) 
			{
				Control c = Page;
				System.Type type = c.GetType();
				FieldInfo FInfo = null;
				for (; type != null; type = type.BaseType)
				{			
					FInfo = type.GetField(m_FlashSource, 
						BindingFlags.NonPublic | 
						BindingFlags.Static | 
						BindingFlags.Instance);
					
					if (FInfo != null) break;
				}
				// A field of that name that does not implement IWebChannel leaves the link null.
				if (FInfo != null && FInfo.FieldType.GetInterface("IWebChannel") != null)
					m_WebChannelSlink = FInfo.GetValue (c) as IWebChannel;
				return m_WebChannelSlink;
			}

			//
			//Design Time, Like Flash Designer
			
			IDesignerEventService ess = 
				Site.GetService(typeof(IDesignerEventService)) 
				as IDesignerEventService;
			if (ess == null) 
			{
				return null;
			}
			
			// At design time every open designer container is searched. The first component whose
			// site name equals FlashComponent wins, and the inner loop stops once a match is
			// found.
			foreach(IDesignerHost dh in ess.Designers) 
			{	
				IContainer ic = dh.Container;
				if (ic != null) 
				{
					for(int i = 0; m_WebChannelSlink == null && i < ic.Components.Count; i++) 
					{
						//Spire.Flash comp can't be in compositLit.
						IComponent comp = ic.Components[i] ;
						IWebChannel fc = ic.Components[i] as IWebChannel;
						if (comp != null && fc != null && comp.Site != null) 
						{
							if (comp.Site.Name == m_FlashSource) 
							{
								m_WebChannelSlink = fc;
							}
						}						
					}
				}
			}
			if(m_WebChannelSlink == null) 
			{
				// The message box appears only when the caller asks for it and the site is in
				// design mode, so page rendering never raises a dialog.
				if ( IsMessage && Site.DesignMode)
				{
					ComponentNotFoundMessage();
				}
			}
			return m_WebChannelSlink;
		}
		#endregion
	}
	#endregion
}
