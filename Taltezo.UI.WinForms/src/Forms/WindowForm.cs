/*
 * A main window that hosts one view in a panel below a drawn title bar and an optional menu strip.
 * The drawn bar lets the user drag the form and close or maximise it. For the Iah type the drawn
 * bar collapses to zero height, the system caption buttons take over, and an application context
 * is built with the screen size. ResizeView stacks the title bar, menu and view panel on every
 * resize and whenever a menu is added. Closing passes a shutdown notice to the view and is
 * cancelled while AllowClose is false.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using Taltezo.UI.Core;
using Taltezo.UI.Core.Events;
using Taltezo.UI.Core.Interfaces;
using Taltezo.UI.WinForms.Controls;
using Taltezo.UI.WinForms.Controls.MenuPanel;
using Taltezo.UI.WinForms.Drawing;
using Taltezo.UI.WinForms.Views;
using SolteTor;
using SolteTor.Ui.Drawing;

namespace Taltezo.UI.WinForms.Forms
{
	public class WindowForm : Form, ICaldeviaAppWindow<Keys>
	{
		public Size WindowSize { get; set; }

		public Point WindowLocation { get; set; }
		
		static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		// Ui
		ComponentBase _view;
		/// <summary>
		/// Drag state: set when the mouse is pressed on shpTitle, holding the press point in
		/// shpTitle coordinates.
		/// </summary>
		bool _mousedown;
		int _mX;
		int _mY;
		bool _allowMinimize = false;
		bool _allowMaximize = false;
		bool _allowClose = true;
		string _appname = "<no name>";
		/// <summary>
		/// Used by the designer, by ResizeView and by the minimum size sum in MainView, so all
		/// three agree on the menu strip height.
		/// </summary>
		const int MenuHeight = 27;

		private IContainer components;
		private CaldeviaShadePanel shpTitle;
		private Panel pnlView;
		private MaximiseButton btnMaxmimize;
		private DialogCloseButton btnClose;
		private WindowedAppMenuPanel menuPanel;

		/// <summary>
		/// Defaults to the Buoys type with minimise, maximise and topmost all off.
		/// </summary>
		public WindowForm() : this(CaldeviaApplicationType.Buoys, false, false, false)
		{
		}

		public WindowForm(bool allowMaximize) : this(CaldeviaApplicationType.Buoys, false, allowMaximize, false)
		{
			
		}

		public WindowForm(bool allowMaximize, bool topMost) : this(CaldeviaApplicationType.Buoys, false, allowMaximize, topMost)
		{
			
		}

		/// <summary>
		/// InitializeComponent runs before the Allow flags are set because AllowMaximize touches
		/// btnMaxmimize. ApplicationType is assigned first because every Allow setter checks it.
		/// </summary>
		public WindowForm(CaldeviaApplicationType type, bool allowMinimize, bool allowMaximize, bool topMost = false)
		{
			// Reading Handle creates the window handle here, before InitializeComponent has added
			// any child controls.
			Log.Debug($"Handle is 0x{(uint)Handle:X8}");

			InitializeComponent();
			BackColor = StxColours.WindowBackground;
			TopMost = topMost;
			
			ApplicationType = type;
			AllowMinimize = allowMinimize;
			AllowMaximize = allowMaximize;

			// The form receives key events before the focused child control does.
			KeyPreview = true;

			menuPanel.MenuAdded += OnMenuAdded;

			// Windowed mode
			if (ApplicationType != CaldeviaApplicationType.Iah) return;
			// Iah uses the system caption, so the drawn title bar gets zero height and the system
			// buttons mirror the Allow flags.
			shpTitle.Height = 0;
			ControlBox = AllowClose;
			MaximizeBox = _allowMaximize;
			MinimizeBox = _allowMinimize;

			Log.Debug("Creating AppContext.");
			CaldeviaApplicationContext context = new CaldeviaApplicationContext(this);
			if (Handle == IntPtr.Zero)
			{
				throw new NullReferenceException("Windows handle of main form can not be IntPtr.Zero!");
			}
			// The Graphics object is needed only to measure the screen and is disposed straight
			// after.
			Graphics thisGraphics = Graphics.FromHwnd(Handle);

			context.ScreenSize = new Size(Gdi32.GetWidthOfScreen(thisGraphics), Gdi32.GetHeightOfScreen(thisGraphics));
			
			thisGraphics.Dispose();
			Log.Debug($"{context.GetType()} created. Screen size is {context.ScreenSize.Width}x{context.ScreenSize.Height} pixels");
			AppContext = context;
		}

		/// <summary>
		/// Exposes the menu strip through the menu panel interface, keyed by WinForms Keys.
		/// </summary>
		internal ICaldeviaMenuPanel<Keys> MenuPanel => menuPanel;

		/// <summary>
		/// Sealed so the constructor's assignment cannot reach a derived override.
		/// </summary>
		public sealed override Color BackColor
		{
			get { return base.BackColor; }
			set
			{
				base.BackColor = value;
			}
		}

		/// <summary>
		/// Null when no main view is set or the view is not a UserControl.
		/// </summary>
		public UserControl DialogView => MainView as UserControl;

		/// <summary>
		/// Show dialogbox centered on the main window
		/// </summary>
		public DialogResult ShowDlg(IComponentBase arg)
		{
			DialogBox dlgbox = arg as DialogBox;
			if (dlgbox == null)
			{
				// An argument that is not a DialogBox is never shown.
				return DialogResult.Cancel;
			}

			if (InvokeRequired)
			{
				// ShowDialogCall takes a DialogBox, so the cast value is passed. Invoke blocks
				// until the dialog closes on the UI thread and returns its result.
				return (DialogResult)Invoke(new ShowDialogCall(ShowDlg), new object[] { dlgbox });
			}
			
			// The CenterRectangle result is shifted by the form's Top and Left. For example, an
			// offset of (100, -20) with the form at (50, 10) gives (150, -10), which the clamp
			// below turns into (150, 0).
			dlgbox.Location = dlgbox.Size.CenterRectangle(Bounds); 
			dlgbox.Top += Top;
			dlgbox.Left += Left;
		
			// The dialog's corner is clamped so it never sits above or left of screen coordinate
			// 0.
			if (dlgbox.Top < 0)
			{
				dlgbox.Top = 0;
			}

			if (dlgbox.Left < 0)
			{
				dlgbox.Left = 0;
			}

			return dlgbox.ShowDialog(this);
		}

		public string ApplicationName
		{
			get { return _appname; }
			set
			{
				_appname = value;
				// Title always follows the application name.
				Title = _appname;
				if (ApplicationType == CaldeviaApplicationType.Iah)
				{
					// Other types show the name only through shpTitle_Paint.
					Text = _appname;
				}
			}
		}

		public IComponentBase TopRightView
		{
			get
			{
				return null;
			}
			set
			{
				throw new NotImplementedException("This property is undefined for this implementation");
			}
		}

		public IComponentBase BottomRightView
		{
			get
			{
				return null;
			}
			set
			{
				throw new NotImplementedException("This property is undefined for this implementation");
			}
		}

		public IComponentBase MainView
		{
			get
			{
				return _view;
			}
			set
			{
				Log.Debug($"setting {value?.GetType()} as Main view");
				if (_view != null)
				{
					Log.Warn("View already exists - removing all controls");
					pnlView.Controls.Remove(_view);
				}
				// A value that is not a ComponentBase leaves no main view and an empty panel.
				_view = value as ComponentBase;
				if (_view == null)
				{
					return;
				}

				// Point.Empty means the view keeps the form where it is; any other location moves
				// the form.
				if (_view.Location != Point.Empty)
				{
					Log.Debug($"View location is {_view.Location} as Main view");
					Location = _view.Location;
				}
				pnlView.Controls.Add(_view);
				Log.Debug($"View added to pnlView controls. Now total {pnlView.Controls.Count} controls.");
				_view.Dock = DockStyle.Fill;

				// Set the new min size
				int totalHeight = shpTitle.Height + MenuHeight + 10;
				MinimumSize = new Size(_view.MinimumSize.Width, _view.MinimumSize.Height + totalHeight);
				Log.Debug($"Minimum size is {this.MinimumSize} controls.");
			}
		}

		/// <summary>
		/// Assigned only in the Iah branch of the constructor, so it stays null for other types.
		/// </summary>
		public ICaldeviaAppContext<Keys> AppContext { get; }

		public event EventHandler<CaldeviaComponentEventArgs> ComponentInitialized;

		public event EventHandler<CaldeviaComponentEventArgs> ComponentShutdown;

		private void shpTitle_MouseDown(object sender, MouseEventArgs e)
		{
			_mousedown = true;
			_mX = e.X;
			_mY = e.Y;
		}

		private void shpTitle_MouseUp(object sender, MouseEventArgs e)
		{
			_mousedown = false;
		}

		/// <summary>
		/// shpTitle moves with the form, so e stays relative to the bar and the form shifts by the
		/// pointer's travel. A press at (40, 10) followed by a move to (45, 8) moves the form by
		/// (+5, -2).
		/// </summary>
		private void shpTitle_MouseMove(object sender, MouseEventArgs e)
		{
			if (_mousedown)
				Location = new Point(Location.X - (_mX - e.X), Location.Y - (_mY - e.Y));
		}


		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Toggles between maximised and normal, then updates the button's drawn state to match.
		/// </summary>
		private void btnMaximize_Click(object sender, EventArgs e)
		{
			WindowState = WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;

			btnMaxmimize.Maximized = WindowState == FormWindowState.Maximized;
		}

		public CaldeviaApplicationType ApplicationType { get; }

		/// <summary>
		/// Besides the Iah caption box, this flag is checked in OnClosing, where false cancels
		/// every close.
		/// </summary>
		public bool AllowClose
		{
			get { return _allowClose; }
			set
			{
				_allowClose = value;
				if (ApplicationType == CaldeviaApplicationType.Iah)
				{
					ControlBox = AllowClose;
				}
			}
		}

		public bool AllowMinimize
		{
			get { return _allowMinimize; }
			set
			{

				_allowMinimize = value;
				if (ApplicationType == CaldeviaApplicationType.Iah)
				{
					MinimizeBox = _allowMinimize;
				}
			}
		}

		public bool AllowMaximize
		{
			get
			{
				return _allowMaximize;
			}
			set
			{
				_allowMaximize = value;
				// The custom maximise button follows this flag in every application type.
				btnMaxmimize.Visible = value;
				if (ApplicationType == CaldeviaApplicationType.Iah)
				{
					MaximizeBox = _allowMaximize;
				}
			}
		}

		public bool LicenseStatus { get; set; }

		public bool ConnectionStatus { get; set; }

		public SystemMode ApplicationMode { get; set; }

		public void ResetAlarms()
		{
			Log.Warn("ResetAlarms does nothing");
		}

		public bool IsWindowed => true;

		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);

			// base.WndProc still handles message 0x0401 first; its WParam then selects the colour
			// mode.
			if (m.Msg == 0x0401)
			{
				StxColours.SetColourMode(StxColours.WParamToColourMode((uint)m.WParam));
				return;
			}
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			// The shutdown event is raised on every close attempt, even when AllowClose then
			// cancels it, so views may see it more than once while the form stays open.
			base.OnClosing(e);
			_view?.RaiseShutdownEvent(this);
			if(!AllowClose)
				e.Cancel = true;
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			ResizeView();
		}

		/// <summary>
		/// With a 714x535 client area, a 25-pixel bar and a non-empty menu, the menu sits at y=25
		/// with height 27 and the view panel at y=52 with height 483. With an empty menu, the view
		/// panel sits at y=25 with height 510.
		/// </summary>
		private void ResizeView()
		{
			// An empty menu is hidden and the view starts directly under the title bar.
			if (menuPanel.IsEmpty)
			{
				menuPanel.Visible = false;
				pnlView.Location = new Point(shpTitle.Left, shpTitle.Bottom);
				pnlView.Size = new Size(
					ClientSize.Width,
					ClientSize.Height - shpTitle.Height);
			}
			else
			{
				menuPanel.Visible = true;
				menuPanel.Location = new Point(shpTitle.Left, shpTitle.Bottom);
				menuPanel.Size = new Size(ClientSize.Width, MenuHeight);
				pnlView.Location = new Point(shpTitle.Left, menuPanel.Bottom);
				pnlView.Size = new Size(
					ClientSize.Width,
					ClientSize.Height - shpTitle.Height - menuPanel.Height);
			}
		}

		/// <summary>
		/// new ShowDialogCall(ShowDlg) binds to this overload because the delegate takes a
		/// DialogBox. The IComponentBase overload therefore also lands here when it marshals to the
		/// UI thread.
		/// </summary>
		public DialogResult ShowDlg(DialogBox dlg)
		{
			if (InvokeRequired)
			{
				return (DialogResult)Invoke(new ShowDialogCall(ShowDlg), new object[] { dlg });
			}

			dlg.Location = dlg.Size.CenterRectangle(Bounds);
			dlg.Top += Top;
			dlg.Left += Left;

			if (dlg.Top < 0)
			{
				dlg.Top = 0;
			}

			if (dlg.Left < 0)
			{
				dlg.Left = 0;
			}

			return dlg.ShowDialog(this);
		}

		/// <summary>
		/// Target type for Invoke, used so a dialog is always shown on the thread that owns the
		/// form.
		/// </summary>
		private delegate DialogResult ShowDialogCall(DialogBox dlg);

		/// <summary>
		/// Draws the application name left-aligned and vertically centred in a bold small font. For
		/// Iah the bar has zero height, so nothing shows.
		/// </summary>
		private void shpTitle_Paint(object sender, PaintEventArgs e)
		{
			using (var font = new Font(StxFonts.SmallFont, FontStyle.Bold))
			{
				TextRenderer.DrawText(e.Graphics, _appname, font, shpTitle.ClientRectangle,
				StxColours.DarkDarkLine, TextFormatFlags.VerticalCenter);
			}
		}

		/// <summary>
		/// A newly added menu can change IsEmpty, so the layout is redone at once rather than on
		/// the next resize.
		/// </summary>
		private void OnMenuAdded(object sender, EventArgs e)
		{
			ResizeView();
		}

		public bool ExcludeFromViewList { get; set; }

		public string Title { get; private set; }

		/// <summary>
		/// Disposes the designer component container, then lets the base class dispose child
		/// controls and the handle.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout for the initial 714x535 client area; ResizeView overwrites these
		/// positions and sizes on every resize. The menu strip starts hidden, the maximise button
		/// starts invisible, and the form's own control box is off until the Iah branch of the
		/// constructor changes it.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnlView = new Panel();
			this.shpTitle = new CaldeviaShadePanel();
			this.btnMaxmimize = new MaximiseButton();
			this.btnClose = new DialogCloseButton();
			this.menuPanel = new WindowedAppMenuPanel();
			this.shpTitle.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlView
			// 
			this.pnlView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.pnlView.Location = new Point(0, 51);
			this.pnlView.Name = "pnlView";
			this.pnlView.Size = new Size(714, 484);
			this.pnlView.TabIndex = 2;
			// 
			// shpTitle
			// 
			this.shpTitle.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.shpTitle.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.shpTitle.Controls.Add(this.btnMaxmimize);
			this.shpTitle.Controls.Add(this.btnClose);
			this.shpTitle.Location = new Point(0, 0);
			this.shpTitle.Name = "shpTitle";
			this.shpTitle.Size = new Size(714, 25);
			this.shpTitle.TabIndex = 0;
			this.shpTitle.Paint += new PaintEventHandler(this.shpTitle_Paint);
			this.shpTitle.MouseMove += new MouseEventHandler(this.shpTitle_MouseMove);
			this.shpTitle.MouseDown += new MouseEventHandler(this.shpTitle_MouseDown);
			this.shpTitle.MouseUp += new MouseEventHandler(this.shpTitle_MouseUp);
			// 
			// btnMaxmimize
			// 
			this.btnMaxmimize.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnMaxmimize.BackColor = Color.Transparent;
			this.btnMaxmimize.Cursor = Cursors.Hand;
			this.btnMaxmimize.Location = new Point(669, 2);
			this.btnMaxmimize.Maximized = false;
			this.btnMaxmimize.Name = "btnMaxmimize";
			this.btnMaxmimize.PointingLeft = false;
			this.btnMaxmimize.PointingRight = true;
			this.btnMaxmimize.Size = new Size(20, 20);
			this.btnMaxmimize.TabIndex = 2;
			this.btnMaxmimize.Visible = false;
			this.btnMaxmimize.Click += new EventHandler(this.btnMaximize_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.btnClose.BackColor = Color.Transparent;
			this.btnClose.Cursor = Cursors.Hand;
			this.btnClose.Location = new Point(689, 2);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new Size(20, 20);
			this.btnClose.TabIndex = 3;
			this.btnClose.Click += new EventHandler(this.btnClose_Click);
			// 
			// menuPanel
			// 
			this.menuPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.menuPanel.BackColor = Color.FromArgb(239, 239, 239);
			this.menuPanel.DrawEdge = false;
			this.menuPanel.Location = new Point(0, 26);
			this.menuPanel.MenuButtonWidth = int.MaxValue;
			this.menuPanel.MinimumMenuWidth = 0;
			this.menuPanel.Name = "menuPanel";
			this.menuPanel.Size = new Size(714, MenuHeight);
			this.menuPanel.SizeMenuToContents = true;
			this.menuPanel.TabIndex = 1;
			this.menuPanel.Visible = false;
			// 
			// WindowForm
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(714, 535);
			this.ControlBox = false;
			this.Controls.Add(this.menuPanel);
			this.Controls.Add(this.pnlView);
			this.Controls.Add(this.shpTitle);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WindowForm";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.shpTitle.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
