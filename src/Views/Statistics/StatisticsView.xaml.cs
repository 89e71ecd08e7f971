/*
 * Builds a statistics window with sixteen chart controls, each plotting one pair of key and value
 * collections read from StatisticsManager, and lets the user choose which chart to view and which
 * drawing style all charts share. The constructor creates every control and binds its "Default"
 * series. InitChart then gives each chart a "Default" chart area and SetColumnChart gives it a bar
 * layout, and only after that are the controls listed in StatisticsItems and the four style
 * choices in ChartStyles, before InitializeComponent hooks up the XAML. Selecting an item updates
 * SelectedItemControl and IsPrintEnabled, and selecting a style makes SetAllCharts restyle every
 * chart at once. Change notifications go through NotifyPropertyChanged, and OnPrint prints the
 * chart of the selected item.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.ComponentModel;
using MediaBase.Manager.StatisticsManager;
using System.Windows.Forms.DataVisualization.Charting;
using WPFLocalizeExtension.Extensions;
using System.Drawing;


namespace MediaBase.Views.Statistics
{
  /// <summary>
  /// Interaktionslogik für StatisticsView.xaml
  /// </summary>
  public partial class StatisticsView : Window, INotifyPropertyChanged
  {

    /// <summary>
    /// Holds the four chart-style choices; their containers carry no control, only a localized
    /// label that ChartStyle's setter hands to SetAllCharts as text.
    /// </summary>
    private ObservableCollection<StatisticsContainer> chartStyles = new ObservableCollection<StatisticsContainer>();
    /// <summary>
    /// One entry per chart, in the order they are offered for selection; each pairs a localized
    /// title with its control and a flag that is true only when that statistic's key list is
    /// non-empty.
    /// </summary>
    private ObservableCollection<StatisticsContainer> statisticsItems = new ObservableCollection<StatisticsContainer>();
   
    /// <summary>
    /// Backing field that OnPrint dereferences directly; it stays null until an item is selected.
    /// </summary>
    private StatisticsContainer selectedItem;
    private bool isPrintEnabled;
    /// <summary>
    /// Currently applied style; the text of its ToString() decides which of the four Set*Chart
    /// methods SetAllCharts runs.
    /// </summary>
    private StatisticsContainer chartStyle;
    /// <summary>
    /// Mirrors selectedItem.Control so the view can reach the chart directly; SelectedItem's setter
    /// keeps the two in step.
    /// </summary>
    private StatisticsControl selectedItemControl; 

		#region Properties

      /// <summary>
      /// These auto-properties raise no change notification, so the constructor assigns all of them
      /// before InitializeComponent and any binding reads the final controls.
      /// </summary>
      public StatisticsControl BarChart_GeneralCount { get; set; }
      public StatisticsControl BarChart_BooksFormat { get; set; }
      public StatisticsControl BarChart_MusicsFormat { get; set; }
      public StatisticsControl BarChart_GamesFormat { get; set; }
      public StatisticsControl BarChart_SoftwaresFormat { get; set; }
      public StatisticsControl BarChart_MoviesFormat { get; set; }
      public StatisticsControl BarChart_BooksGenre { get; set; }
      public StatisticsControl BarChart_MusicsGenre { get; set; }
      public StatisticsControl BarChart_GamesGenre { get; set; }
      public StatisticsControl BarChart_MoviesGenre { get; set; }
      public StatisticsControl BarChart_MoviesMediaCount { get; set; }
      public StatisticsControl BarChart_MusicsMediaCount { get; set; }
      public StatisticsControl BarChart_GamesMediaCount { get; set; }
      public StatisticsControl BarChart_SoftwaresMediaCount { get; set; }
      public StatisticsControl BarChart_SoftwaresPlatform { get; set; }
      public StatisticsControl BarChart_MusicsSongCount { get; set; }

      #region CollectionProperties

      /// <summary>
      /// The setter raises no notification, so replacing the whole collection would not reach
      /// existing bindings, while adding to the current ObservableCollection does notify.
      /// </summary>
      public ObservableCollection<StatisticsContainer> ChartStyles 
      { 
        get{ return chartStyles; }
        set{ chartStyles = value; }
      }
      
      public ObservableCollection<StatisticsContainer> StatisticsItems
      {
        get{ return statisticsItems; }
        set{ statisticsItems = value; }
      }
      
      #endregion
      
      public StatisticsContainer SelectedItem
      {
        get{ return selectedItem;}
        set
        {
          selectedItem = value;
          
          // Printing is available while an item is selected; OnPrint reads selectedItem.
          IsPrintEnabled = selectedItem != null;
          
          // The null check lets a cleared selection set SelectedItemControl to null instead of
          // dereferencing value.
          this.SelectedItemControl = value != null ? value.Control : null;
          // Raised last, after IsPrintEnabled and SelectedItemControl have already sent their own
          // notifications, so a listener of SelectedItem sees both dependents updated.
          this.NotifyPropertyChanged("SelectedItem");
        }
      }

      /// <summary>
      /// Changed only by SelectedItem's setter in this class; every assignment raises a
      /// notification even when the value stays the same.
      /// </summary>
      public bool IsPrintEnabled
      {
        get 
        { 
          return isPrintEnabled; 
        }
        set 
        {
          isPrintEnabled = value; 
          this.NotifyPropertyChanged("IsPrintEnabled"); 
        }
      }

      public StatisticsContainer ChartStyle
      {
        get{ return chartStyle; }
        set
        {
          // The setter needs a non-null value because ToString() is called on it right away, and
          // it restyles all sixteen charts immediately.
          chartStyle = value;
          // SetAllCharts compares this text with freshly localized labels, so a chart change
          // happens only when it equals one of the four; any other text leaves every chart with
          // its current type.
          SetAllCharts( chartStyle.ToString() );
          this.NotifyPropertyChanged("ChartStyle"); 
        }
      }

      /// <summary>
      /// Notified separately from SelectedItem so a view can bind to the selected chart control
      /// itself.
      /// </summary>
      public StatisticsControl SelectedItemControl
      {
        get{ return selectedItemControl; }
        set
        {
          selectedItemControl = value;
          this.NotifyPropertyChanged("SelectedItemControl"); 
        }
      }

		#endregion

    #region Constructor

    public StatisticsView(Window owner)
    {
      // DataContext points at the window itself before InitializeComponent, so bindings in the
      // XAML resolve against the properties of this class.
      this.Owner = owner;
      this.DataContext = this;

      #region Prepare DataVisualization of Movies general

      // Each chart follows the same four steps: add the "Default" series, bind its points, call
      // InitChart, then SetColumnChart. The Set*Chart methods look up ChartAreas["Default"], which
      // exists only after InitChart, so those last two calls must keep this order.
      BarChart_GeneralCount = new StatisticsControl(); 
      BarChart_MoviesFormat = new StatisticsControl();
      BarChart_GamesFormat = new StatisticsControl();
      BarChart_BooksFormat = new StatisticsControl();
      BarChart_SoftwaresFormat = new StatisticsControl();
      BarChart_MusicsFormat = new StatisticsControl();
      BarChart_GamesMediaCount = new StatisticsControl();
      BarChart_MoviesMediaCount = new StatisticsControl();
      BarChart_MusicsMediaCount = new StatisticsControl();
      BarChart_SoftwaresMediaCount = new StatisticsControl();

      //GeneralCount
      BarChart_GeneralCount.chart.Series.Add("Default");
      // DataBindXY pairs GeneralCount_key with GeneralCount_value by position, giving one point
      // per key; an empty key list yields a chart with no points.
      BarChart_GeneralCount.chart.Series["Default"].Points.DataBindXY(StatisticsManager.GeneralCount_key, StatisticsManager.GeneralCount_value);
      InitChart(BarChart_GeneralCount.chart);
      // SetColumnChart overrides part of InitChart's 3D setup: Rotation goes from 10 to 30 and
      // Inclination from 15 to 10.
      SetColumnChart(BarChart_GeneralCount.chart);
    
      //MovieFormat
      BarChart_MoviesFormat.chart.Series.Add("Default");
      // Same pattern as above, fed by the movie format key and value lists.
      BarChart_MoviesFormat.chart.Series["Default"].Points.DataBindXY(StatisticsManager.MovieFormat_key, StatisticsManager.MovieFormat_value);
      this.InitChart(BarChart_MoviesFormat.chart);
      SetColumnChart(BarChart_MoviesFormat.chart);

      BarChart_GamesFormat.chart.Series.Add("Default");
      BarChart_GamesFormat.chart.Series["Default"].Points.DataBindXY(StatisticsManager.GameFormat_key, StatisticsManager.GameFormat_value);
      this.InitChart(BarChart_GamesFormat.chart);
      SetColumnChart(BarChart_GamesFormat.chart);

      BarChart_BooksFormat.chart.Series.Add("Default");
      BarChart_BooksFormat.chart.Series["Default"].Points.DataBindXY(StatisticsManager.BookFormat_key, StatisticsManager.BookFormat_value);
      this.InitChart(BarChart_BooksFormat.chart);
      SetColumnChart(BarChart_BooksFormat.chart);

      BarChart_SoftwaresFormat.chart.Series.Add("Default");
      BarChart_SoftwaresFormat.chart.Series["Default"].Points.DataBindXY(StatisticsManager.SoftwareFormat_key, StatisticsManager.SoftwareFormat_value);
      this.InitChart(BarChart_SoftwaresFormat.chart);
      SetColumnChart(BarChart_SoftwaresFormat.chart);

      BarChart_MusicsFormat.chart.Series.Add("Default");
      BarChart_MusicsFormat.chart.Series["Default"].Points.DataBindXY(StatisticsManager.MusicFormat_key, StatisticsManager.MusicFormat_value);
      this.InitChart(BarChart_MusicsFormat.chart);
      SetColumnChart(BarChart_MusicsFormat.chart);

      BarChart_MoviesMediaCount.chart.Series.Add("Default");
      BarChart_MoviesMediaCount.chart.Series["Default"].Points.DataBindXY(StatisticsManager.MovieMediaCount_key, StatisticsManager.MovieMediaCount_value);
      this.InitChart(BarChart_MoviesMediaCount.chart);
      SetColumnChart(BarChart_MoviesMediaCount.chart);

      BarChart_GamesMediaCount.chart.Series.Add("Default");
      BarChart_GamesMediaCount.chart.Series["Default"].Points.DataBindXY(StatisticsManager.GameMediaCount_key, StatisticsManager.GameMediaCount_value);
      this.InitChart(BarChart_GamesMediaCount.chart);
      SetColumnChart(BarChart_GamesMediaCount.chart);

      BarChart_SoftwaresMediaCount.chart.Series.Add("Default");
      BarChart_SoftwaresMediaCount.chart.Series["Default"].Points.DataBindXY(StatisticsManager.SoftwareMediaCount_key, StatisticsManager.SoftwareMediaCount_value);
      this.InitChart(BarChart_SoftwaresMediaCount.chart);
      SetColumnChart(BarChart_SoftwaresMediaCount.chart);

      BarChart_MusicsMediaCount.chart.Series.Add("Default");
      BarChart_MusicsMediaCount.chart.Series["Default"].Points.DataBindXY(StatisticsManager.MusicMediaCount_key, StatisticsManager.MusicMediaCount_value);
      this.InitChart(BarChart_MusicsMediaCount.chart);
      SetColumnChart(BarChart_MusicsMediaCount.chart);

      // The genre controls are created here, after the format and media-count charts but before
      // their own series are added below.
      BarChart_MoviesGenre = new StatisticsControl();
      BarChart_GamesGenre = new StatisticsControl();
      BarChart_BooksGenre = new StatisticsControl();
      BarChart_MusicsGenre = new StatisticsControl();

      #endregion

      #region Prepare DateVisualization of Movies Genre

      BarChart_MoviesGenre.chart.Series.Add("Default");
      BarChart_MoviesGenre.chart.Series["Default"].Points.DataBindXY(StatisticsManager.MovieGenre_key, StatisticsManager.MovieGenre_value);
      this.InitChart(BarChart_MoviesGenre.chart);
      SetColumnChart(BarChart_MoviesGenre.chart);

      BarChart_GamesGenre.chart.Series.Add("Default");
      BarChart_GamesGenre.chart.Series["Default"].Points.DataBindXY(StatisticsManager.GameGenre_key, StatisticsManager.GameGenre_value);
      this.InitChart(BarChart_GamesGenre.chart);
      SetColumnChart(BarChart_GamesGenre.chart);

      BarChart_BooksGenre.chart.Series.Add("Default");
      BarChart_BooksGenre.chart.Series["Default"].Points.DataBindXY(StatisticsManager.BookGenre_key, StatisticsManager.BookGenre_value);
      this.InitChart(BarChart_BooksGenre.chart);
      SetColumnChart(BarChart_BooksGenre.chart);

      BarChart_MusicsGenre.chart.Series.Add("Default");
      BarChart_MusicsGenre.chart.Series["Default"].Points.DataBindXY(StatisticsManager.MusicGenre_key, StatisticsManager.MusicGenre_value);
      this.InitChart(BarChart_MusicsGenre.chart);
      SetColumnChart(BarChart_MusicsGenre.chart);

      // Created just before their series are added, like every other control.
      BarChart_MusicsSongCount = new StatisticsControl();
      BarChart_SoftwaresPlatform = new StatisticsControl();

      BarChart_MusicsSongCount.chart.Series.Add("Default");
      BarChart_MusicsSongCount.chart.Series["Default"].Points.DataBindXY(StatisticsManager.MusicSongCount_key, StatisticsManager.MusicSongCount_value);
      this.InitChart(BarChart_MusicsSongCount.chart);
      SetColumnChart(BarChart_MusicsSongCount.chart);

      BarChart_SoftwaresPlatform.chart.Series.Add("Default");
      BarChart_SoftwaresPlatform.chart.Series["Default"].Points.DataBindXY(StatisticsManager.SoftwarePlatform_key, StatisticsManager.SoftwarePlatform_value);
      this.InitChart(BarChart_SoftwaresPlatform.chart);
      SetColumnChart(BarChart_SoftwaresPlatform.chart);

      #endregion

      #region Fill StatisticsItems

      // The third argument is true only if the statistic has at least one key, so an empty
      // GeneralCount_key gives false. Titles join two localized words with " - ", e.g. the Movies
      // word and the DataFormat word.
      StatisticsItems.Add(new StatisticsContainer(this.LocalizeName("General"), BarChart_GeneralCount, StatisticsManager.GeneralCount_key.Count > 0 ));
      StatisticsItems.Add(new StatisticsContainer(this.LocalizeName("Movies") + " - " + this.LocalizeName("DataFormat"), BarChart_MoviesFormat, StatisticsManager.MovieFormat_key.Count > 0));
      StatisticsItems.Add(new StatisticsContainer(this.LocalizeName("Games") + " - " + this.LocalizeName("DataFormat"), BarChart_GamesFormat, StatisticsManager.GameFormat_key.Count > 0));
      StatisticsItems.Add(new StatisticsContainer(this.LocalizeName("Books") + " - " + this.LocalizeName("DataFormat"), BarChart_BooksFormat, StatisticsManager.BookFormat_key.Count > 0));
      StatisticsItems.Add(new StatisticsContainer(this.LocalizeName("Software") + " - " + this.LocalizeName("DataFormat"), BarChart_SoftwaresFormat, StatisticsManager.SoftwareFormat_key.Count > 0));
      StatisticsItems.Add(new StatisticsContainer(this.LocalizeName("Music") + " - " + this.LocalizeName("DataFormat"), BarChart_MusicsFormat, StatisticsManager.MusicFormat_key.Count > 0));

      StatisticsItems.Add(new StatisticsContainer(this.LocalizeName("Movies") + " - " + this.LocalizeName("DataMediaCount"), BarChart_MoviesMediaCount, StatisticsManager.MovieMediaCount_key.Count > 0));
      StatisticsItems.Add(new StatisticsContainer(this.LocalizeName("Games") + " - " + this.LocalizeName("DataMediaCount"), BarChart_GamesMediaCount, StatisticsManager.GameMediaCount_key.Count > 0));
      StatisticsItems.Add(new StatisticsContainer(this.LocalizeName("Software") + " - " + this.LocalizeName("DataMediaCount"), BarChart_SoftwaresMediaCount, StatisticsManager.SoftwareMediaCount_key.Count > 0));
      StatisticsItems.Add(new StatisticsContainer(this.LocalizeName("Music") + " - " + this.LocalizeName("DataMediaCount"), BarChart_MusicsMediaCount, StatisticsManager.MusicMediaCount_key.Count > 0));

      StatisticsItems.Add(new StatisticsContainer(this.LocalizeName("Movies") + " - " + this.LocalizeName("DataGenre"), BarChart_MoviesGenre, StatisticsManager.MovieGenre_key.Count > 0));
      StatisticsItems.Add(new StatisticsContainer(this.LocalizeName("Games") + " - " + this.LocalizeName("DataGenre"), BarChart_GamesGenre, StatisticsManager.GameGenre_key.Count > 0));
      StatisticsItems.Add(new StatisticsContainer(this.LocalizeName("Books") + " - " + this.LocalizeName("DataGenre"), BarChart_BooksGenre, StatisticsManager.BookGenre_key.Count > 0));
      StatisticsItems.Add(new StatisticsContainer(this.LocalizeName("Music") + " - " + this.LocalizeName("DataGenre"), BarChart_MusicsGenre, StatisticsManager.MusicGenre_key.Count > 0));

      StatisticsItems.Add(new StatisticsContainer(this.LocalizeName("Music") + " - " + this.LocalizeName("DataSonglist"), BarChart_MusicsSongCount, StatisticsManager.MusicSongCount_key.Count > 0));
      StatisticsItems.Add(new StatisticsContainer(this.LocalizeName("Software") + " - " + this.LocalizeName("DataSystem"), BarChart_SoftwaresPlatform, StatisticsManager.SoftwarePlatform_key.Count > 0));

      // Style entries use the two-argument constructor with no control, because only their label
      // matters to SetAllCharts.
      StatisticsContainer default_style = new StatisticsContainer(this.LocalizeName("DiagramType3DBar"), null);

      // The bar entry is added first and kept in default_style so that it can also become the
      // starting ChartStyle below.
      ChartStyles.Add(default_style);
      ChartStyles.Add(new StatisticsContainer(this.LocalizeName("DiagramType3DPie"), null));
      ChartStyles.Add(new StatisticsContainer(this.LocalizeName("DiagramType3DRadar"), null));
      ChartStyles.Add(new StatisticsContainer(this.LocalizeName("DiagramType3DPyramid"), null));

      // Assigning through the property rather than the field runs SetAllCharts once for every
      // chart; its notification reaches no one yet, since the XAML is not loaded.
      ChartStyle = default_style;

      #endregion

      // Runs last, so the XAML finds the charts, both collections and the chosen style already in
      // place when its bindings are first read.
      this.InitializeComponent();
    }

    #endregion

    #region Chart style Management
    
    /// <summary>
    /// Each if block applies one chart type to all sixteen charts. The blocks are independent, so
    /// when the four labels differ at most one runs, and text matching none leaves the charts
    /// untouched. LocalizeName is called again for every comparison, so labels must resolve the
    /// same way as when ChartStyles was filled.
    /// </summary>
    protected void SetAllCharts(String type)
    {
      if( type == this.LocalizeName("DiagramType3DBar"))
      {
        this.SetColumnChart(BarChart_GeneralCount.chart);
        this.SetColumnChart(BarChart_MoviesFormat.chart);
        this.SetColumnChart(BarChart_GamesFormat.chart);
        this.SetColumnChart(BarChart_BooksFormat.chart);
        this.SetColumnChart(BarChart_SoftwaresFormat.chart);
        this.SetColumnChart(BarChart_MusicsFormat.chart);
        this.SetColumnChart(BarChart_GamesMediaCount.chart);
        this.SetColumnChart(BarChart_MoviesMediaCount.chart);
        this.SetColumnChart(BarChart_MusicsMediaCount.chart);
        this.SetColumnChart(BarChart_SoftwaresMediaCount.chart);
        this.SetColumnChart(BarChart_MoviesGenre.chart);
        this.SetColumnChart(BarChart_GamesGenre.chart);
        this.SetColumnChart(BarChart_BooksGenre.chart);
        this.SetColumnChart(BarChart_SoftwaresPlatform.chart);
        this.SetColumnChart(BarChart_MusicsGenre.chart);
        this.SetColumnChart(BarChart_MusicsSongCount.chart);
      }

      if( type == this.LocalizeName("DiagramType3DPie"))
      {
        this.SetPieChart(BarChart_GeneralCount.chart);
        this.SetPieChart(BarChart_MoviesFormat.chart);
        this.SetPieChart(BarChart_GamesFormat.chart);
        this.SetPieChart(BarChart_BooksFormat.chart);
        this.SetPieChart(BarChart_SoftwaresFormat.chart);
        this.SetPieChart(BarChart_MusicsFormat.chart);
        this.SetPieChart(BarChart_GamesMediaCount.chart);
        this.SetPieChart(BarChart_MoviesMediaCount.chart);
        this.SetPieChart(BarChart_MusicsMediaCount.chart);
        this.SetPieChart(BarChart_SoftwaresMediaCount.chart);
        this.SetPieChart(BarChart_MoviesGenre.chart);
        this.SetPieChart(BarChart_GamesGenre.chart);
        this.SetPieChart(BarChart_BooksGenre.chart);
        this.SetPieChart(BarChart_SoftwaresPlatform.chart);
        this.SetPieChart(BarChart_MusicsGenre.chart);
        this.SetPieChart(BarChart_MusicsSongCount.chart);
      }
      
      if( type == this.LocalizeName("DiagramType3DPyramid"))
      {
        this.SetPyramidChart(BarChart_GeneralCount.chart);
        this.SetPyramidChart(BarChart_MoviesFormat.chart);
        this.SetPyramidChart(BarChart_GamesFormat.chart);
        this.SetPyramidChart(BarChart_BooksFormat.chart);
        this.SetPyramidChart(BarChart_SoftwaresFormat.chart);
        this.SetPyramidChart(BarChart_MusicsFormat.chart);
        this.SetPyramidChart(BarChart_GamesMediaCount.chart);
        this.SetPyramidChart(BarChart_MoviesMediaCount.chart);
        this.SetPyramidChart(BarChart_MusicsMediaCount.chart);
        this.SetPyramidChart(BarChart_SoftwaresMediaCount.chart);
        this.SetPyramidChart(BarChart_MoviesGenre.chart);
        this.SetPyramidChart(BarChart_GamesGenre.chart);
        this.SetPyramidChart(BarChart_BooksGenre.chart);
        this.SetPyramidChart(BarChart_SoftwaresPlatform.chart);
        this.SetPyramidChart(BarChart_MusicsGenre.chart);
        this.SetPyramidChart(BarChart_MusicsSongCount.chart);
      } 
      
      if( type == this.LocalizeName("DiagramType3DRadar"))
      {
        this.SetRadarChart(BarChart_GeneralCount.chart);
        this.SetRadarChart(BarChart_MoviesFormat.chart);
        this.SetRadarChart(BarChart_GamesFormat.chart);
        this.SetRadarChart(BarChart_BooksFormat.chart);
        this.SetRadarChart(BarChart_SoftwaresFormat.chart);
        this.SetRadarChart(BarChart_MusicsFormat.chart);
        this.SetRadarChart(BarChart_GamesMediaCount.chart);
        this.SetRadarChart(BarChart_MoviesMediaCount.chart);
        this.SetRadarChart(BarChart_MusicsMediaCount.chart);
        this.SetRadarChart(BarChart_SoftwaresMediaCount.chart);
        this.SetRadarChart(BarChart_MoviesGenre.chart);
        this.SetRadarChart(BarChart_GamesGenre.chart);
        this.SetRadarChart(BarChart_BooksGenre.chart);
        this.SetRadarChart(BarChart_SoftwaresPlatform.chart);
        this.SetRadarChart(BarChart_MusicsGenre.chart);
        this.SetRadarChart(BarChart_MusicsSongCount.chart);
      }
    }

    /// <summary>
    /// Switches a chart to a 3D pyramid with outside labels on the left, then builds a single
    /// "Default" legend. Clearing Legends first means repeated calls never leave two legends. Color
    /// and the transparent area background set here are not reset by SetColumnChart or
    /// SetRadarChart, so they stay after switching to those styles.
    /// </summary>
    protected void SetPyramidChart(Chart chart)
    {
       // Remove legend
      chart.Legends.Clear();

      // Change series chart type to pyramid
      chart.Series["Default"].ChartType = SeriesChartType.Pyramid;
      // Set label style
      chart.Series["Default"]["PyramidLabelStyle"] = "Outside";
      // Place labels on the left
      chart.Series["Default"]["PyramidOutsideLabelPlacement"] = "Left";
      // Set space between slices
      chart.Series["Default"]["PyramidPointGap"] = "2";
      // Set minimum point height   
      chart.Series["Default"]["PyramidMinPointHeight"] = "1";

      // Enable 3D
      chart.ChartAreas["Default"].Area3DStyle.Enable3D = true;
      // Set drawing style
      chart.Series["Default"]["Pyramid3DRotationAngle"] = "7";
      // CircularBase draws the 3D pyramid on a round base rather than a square one.
      chart.Series["Default"]["Pyramid3DDrawingStyle"] = "CircularBase";

      // Set point colors
      chart.Series["Default"].Color =  Color.FromArgb(220, 65, 140, 240);

      // Set chart area background color
      chart.ChartAreas["Default"].BackColor = System.Drawing.Color.Transparent;
      // Set series border styles
      chart.Series["Default"].BorderColor = System.Drawing.Color.FromArgb(180, 26, 59, 105);
                
      // Setup the chart legend  
      Legend legend = new Legend("Default");
      // The pyramid is the only style that ends with a legend; the other three clear the legends
      // and add none.
      chart.Legends.Add(legend);
      chart.Legends["Default"].BackColor = Color.Transparent;
      chart.Legends["Default"].BackSecondaryColor = Color.Green;
      chart.Legends["Default"].BackGradientStyle = GradientStyle.None;
      chart.Legends["Default"].BorderColor = Color.Black;
      chart.Legends["Default"].BorderWidth = 2;
      chart.Legends["Default"].BorderDashStyle = ChartDashStyle.Solid;
      chart.Legends["Default"].ShadowOffset = 2;   
    }
    
    /// <summary>
    /// Switches to a filled 3D radar polygon. It sets no color or background, so those keep
    /// whatever the previous style left.
    /// </summary>
    protected void SetRadarChart(Chart chart)
    {
       // Remove legend
      chart.Legends.Clear();

      // Change series chart type to radar
      chart.Series["Default"].ChartType = SeriesChartType.Radar;
      // Set radar drawing style
      chart.Series["Default"]["RadarDrawingStyle"] = "Area";
      // Draw radar chart as polygon
      chart.Series["Default"]["AreaDrawingStyle"] = "Polygon";
      // Place labels in the radar chart circular
      chart.Series["Default"]["CircularLabelsStyle"] = "Horizontal";

      // Enable 3D
      chart.ChartAreas["Default"].Area3DStyle.Enable3D = true;
    }
    
    /// <summary>
    /// SeriesChartType.Bar draws horizontal bars. This layout is applied in the constructor and for
    /// the DiagramType3DBar choice, and its Rotation and Inclination stay in effect after switching
    /// to another style, because the others never set them.
    /// </summary>
    protected void SetColumnChart(Chart chart)
    {
       // Remove legend
      chart.Legends.Clear();
      // Change series chart type to bar
      chart.Series["Default"].ChartType = SeriesChartType.Bar;
      // Remove the extra room around the columns
      chart.ChartAreas["Default"].AxisX.IsMarginVisible = false;
      // Enable 3D
      chart.ChartAreas["Default"].Area3DStyle.Enable3D = true;
      // Set Rotation
      chart.ChartAreas["Default"].Area3DStyle.Rotation = 30;
      // Set Inclination
      chart.ChartAreas["Default"].Area3DStyle.Inclination = 10;
      // Adjust the position of the chart so that it is not drawn straight on. 
      chart.ChartAreas["Default"].Area3DStyle.IsRightAngleAxes = false;
    }
    
    /// <summary>
    /// Draws a 3D doughnut with outside labels and a DoughnutRadius of 30. Slices below the
    /// collected threshold are merged into one exploded green slice labeled with the localized word
    /// for Other.
    /// </summary>
    protected void SetPieChart(Chart chart)
    {
      // Remove legend
      chart.Legends.Clear();
      // Change series chart type to doughnut
      chart.Series["Default"].ChartType = SeriesChartType.Doughnut;
      // Set labels style
      chart.Series["Default"]["PieLabelStyle"] = "Outside";
      // Set doughnut radius percentage
      chart.Series["Default"]["DoughnutRadius"] = "30";
      // Enable 3D
      chart.ChartAreas["Default"].Area3DStyle.Enable3D = true;

      // Set chart area background color
      chart.ChartAreas["Default"].BackColor = System.Drawing.Color.Transparent;

      // Set drawing style
      chart.Series["Default"]["PieDrawingStyle"] = "SoftEdge";
      chart.Series["Default"].Color =  Color.FromArgb(220, 65, 140, 240);

      // Set colleted slice threshold in %
      chart.Series["Default"]["CollectedThreshold"] = "2";
      // With the percent flag, the threshold 2 means 2% of the total. With a total of 200, a point
      // of 3 (1.5%) is merged into the collected slice, while a point of 5 (2.5%) keeps its own
      // slice.
      chart.Series["Default"]["CollectedThresholdUsePercent"] = "true";
         
      // custom Collect Point (not standart pie chart)
      chart.Series["Default"]["CollectedLabel"] = this.LocalizeName("Other");
      // Label and legend text go through LocalizeName, while the tooltip below is assigned as a
      // fixed string.
      chart.Series["Default"]["CollectedLegendText"] = this.LocalizeName("Other");
      chart.Series["Default"]["CollectedSliceExploded"] = "true";
      chart.Series["Default"]["CollectedColor"]         = "Green";
      chart.Series["Default"]["CollectedToolTip"]       = "Other";
    }

    /// <summary>
    /// Creates the "Default" chart area that every Set*Chart method looks up, and styles the
    /// chart's outer background and embossed border. The constructor calls it once per chart, after
    /// the series is added and before the first style method.
    /// </summary>
    protected void InitChart(Chart chart)
    {
     ChartArea chartArea = new ChartArea("Default");
      
      // Outer background
      chart.BackColor = System.Drawing.Color.FromArgb(211, 223, 240);
      chart.BackGradientStyle = GradientStyle.TopBottom;

      // Borderskin attributes
      chart.BorderlineColor = System.Drawing.Color.FromArgb(26, 59, 105);
      chart.BorderlineDashStyle = ChartDashStyle.Solid;
      chart.BorderlineWidth = 2;
      chart.BorderSkin.SkinStyle = BorderSkinStyle.Emboss;

      // Enable 3D
      chartArea.Area3DStyle.Enable3D = true;
      // These 3D values hold until a style method overrides them; SetColumnChart replaces Rotation
      // and Inclination, and the other three only set Enable3D.
      chartArea.Area3DStyle.Inclination = 15;
      chartArea.Area3DStyle.IsClustered = true;
      chartArea.Area3DStyle.IsRightAngleAxes = false;
      chartArea.Area3DStyle.Perspective = 10;
      chartArea.Area3DStyle.Rotation = 10;
      chartArea.Area3DStyle.WallWidth = 0;
      // The area is added only after it is fully configured.
      chart.ChartAreas.Add(chartArea);
    }

		#endregion

    #region Localization

    /// <summary>
    /// Looks up the text under the key "MediaBase:Language:" plus name through
    /// WPFLocalizeExtension, so "Other" resolves the key MediaBase:Language:Other. Any exception is
    /// swallowed, and the method returns whatever name holds at that point, normally the word
    /// passed in.
    /// </summary>
    protected string LocalizeName(String name)
    {
      try
      {
        LocTextExtension helpLang = new LocTextExtension("MediaBase:Language:" + name);
        // The out argument overwrites name with the resolved text, which is what the method then
        // returns.
        helpLang.ResolveLocalizedValue(out name);
      }
      catch (Exception)
      {
      }
      return name;
    }
    
    #endregion

    #region NotifyPropertyChanged

    public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

    /// <summary>
    /// The null check is needed because the event has no handlers until something subscribes, as
    /// during the constructor, when ChartStyle is first set.
    /// </summary>
    private void NotifyPropertyChanged(String propertyName)
    {
      if (PropertyChanged != null)
      {
        PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
      }
    }

    #endregion


    /// <summary>
    /// Routed-event handler that ignores its arguments and closes the window.
    /// </summary>
    public void OnClick(object sender, RoutedEventArgs e)
    {
      Close();
    }

    /// <summary>
    /// Prints the chart of the current selection; Print(true) shows the print dialog first. It
    /// needs an item to be selected, which IsPrintEnabled reports.
    /// </summary>
    public void OnPrint(object sender, RoutedEventArgs e)
    {
      selectedItem.Control.chart.Printing.Print(true);
    }
    
  }
}
