/*
 * Shows a borderless, always-on-top strip of picture-box buttons and a tray icon, and launches
 * programs or web pages that are configured in the registry. Buttons A, C and D build a per-user
 * key from launch_manager_key, login_name and a button suffix. If that key's "Current Command"
 * differs from defaultvalue, launch_pgm_web runs the stored command; otherwise a built-in default
 * runs: the mailto handler, the http handler or the launcher under get_programfiles. The exit box,
 * the tray icon and a custom window message slide the strip above the screen or back down, and
 * SetUIPosition writes each move to the registry. The readregistry1 handle and mouseOffset are
 * shared state: button handlers leave readregistry1 open for launch_pgm_web to read and close, and
 * mouseOffset is both the drag offset and the position remembered while hidden.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Threading;
//此程式碼是使用 Visual C# (Visual Studio.NET 2003 或 Visual Studio.NET 2005 版本) 的 Windows 應用程式。
namespace tabletpc
{
	public partial class Tabletpc : System.Windows.Forms.Form
	{
		 /// <summary>
		 /// Win32 index and extended-style bits for use with GetWindowLong and SetWindowLong.
		 /// </summary>
		 private const int GWL_EXSTYLE = -20;
		 private const int WS_EX_TOOLWINDOW = 0x80;
		 private const int WS_EX_APPWINDOW = 0x40000;
		 /// <summary>
		 /// Custom message number; WndProc treats its arrival as a request to bring a hidden strip
		 /// back down.
		 /// </summary>
		 private const int sendmessage_callback = 30874;  //傳遞訊息值
		 private const int sendmessage_hideform =30875;  //傳遞訊息值
		 private const int default_UI_HideForm = 0;  //UI 是否隱藏預設值
		 private const int default_UI_LocationX = 396;  //UI 位置 (x 軸) 預設值
		 private const int default_UI_LocationY = 10;  //UI 位置 (y 軸) 預設值
         /// <summary>
         /// Relative to HKEY_LOCAL_MACHINE.
         /// </summary>
         private const string programfiles_dir = @"SOFTWARE\Microsoft\Windows\CurrentVersion";

		 /**系統定義的參數**/
		 public IntPtr handle;  //取得本sotfbutton的handle
		 /// <summary>
		 /// Meant to hold another window's handle, for use with SendMessage or PostMessage.
		 /// </summary>
		 public IntPtr handleAFW;  //取得af_winstance的handle
		 public string file_not_found="啟動外部應用程式時發生錯誤。系統找不到指定的檔案。";  //啟動外部應用程式時發生錯誤
		 public string registry_not_found="無法偵測到Windows登錄檔。";  //無法偵測到windows登錄檔
		 public string Alririo_registry_not_found="請先裝好預設的應用程式再啟動此程式。";  //無法偵測到Acer登錄檔
		 public string iexplorer_registry = @"http\shell\open\command";  //IE的參考點
		 public string acersoftbutton_registry = @"Software\AlririoSoftButton"; //acersoftbutton的參考點
		 public string AlririoFrameworkDir = "Alririo Empowering Framework";  //Alririo Empowering Framework
		 public string AlririoFrameworkDirPGM = "Alririo Empowering Framework.exe";
		 public string AlririoFramePGM = @"SOFTWARE\Alririo\Updater3";  //登錄檔Path to Updater
		 public string alririoEmpoweringFramework = "SOFTWARE\\Alririo\\Alririo Empowering Framework";  //登錄檔PGM Path to Updater
		 public string MouseLocation="MouseOffset";  //滑鼠位置key值
		 public string default_command_path=@"\shell\open\command";  //預設的路徑
		 public string email_registry=@"mailto";  //登錄檔裡郵件的

		 public string login_name;

		 /**軟體所用的參數**/
		 public string launch_manager_launch;  //Launch_Manager副程式路徑
		 /// <summary>
		 /// Rebuilt by every button handler as launch_manager_key + login_name + button suffix;
		 /// with login_name "bob" and suffix "Email" it becomes "Launch_Manager\bobEmail", with no
		 /// separator before the suffix.
		 /// </summary>
		 public string launch_manager_4button_key="";  //按鈕註冊路徑
		 public string launch_manager_key="Launch_Manager\\";  //Initial key of Launch Manager
		 public string launch_manager_internet_registry=@"Internet";  //press internet button register path
		 public string launch_manager_email_registry=@"Email";  //press email button register path
		 public string launch_manager_p_registry=@"P";  //press P button register path
		 public string launch_manager_e_registry=@"E";  //press E button register path
		 public string launch_program_registry=@"Listed_Program";  //裝好的應用程式清單
		 public string launch_manager = @"\Launch_Manager\Launch_Manager.exe";  //Launch_Manager副程式檔名
		 public string launch_manager_argment;  //Launch_Manager副程式參數
		 public string eManager;  //eManager副程式路徑
		 /// <summary>
		 /// When a button's "Current Command" equals this value, the handler falls back to its
		 /// built-in default instead of launch_pgm_web.
		 /// </summary>
		 public string defaultvalue;  //選擇"預設值"按鈕時，應該存放在登錄檔的值

		 //windows外表造型的參數
		 //true:  表示按下P或E之類的按鈕後，SoftButton.exe關閉UI才重新打開。只是確保先前的動作完成，啟動下個程式時不會因為顯示鎖定下一個可按"啟動按鈕"而無法正常執行
		 public bool reentry;  //可以讓使用者再按"啟動按鈕"
		 private int Location_X;  //使用者自訂的SoftButton bar之X座標
		 private int Location_Y;  //使用者自訂的SoftButton bar之Y座標
		 private int FormHide = default_UI_HideForm;  //是否將SoftButton bar縮到最下面
		 /// <summary>
		 /// Serves two roles. While dragging, it is added to the cursor's screen position to place
		 /// the form. While the strip is hidden, it holds the X and Y the strip had before sliding
		 /// up, which the show paths slide back to.
		 /// </summary>
		 private System.Drawing.Point mouseOffset;  //SoftButton bar 的座標點:自動取得,不用設
		 private bool isMouseDown = false;
		 /// <summary>
		 /// True while the strip sits at y = -200. The show paths in WndProc and notifyIcon_Click
		 /// check it, and SetUIPosition saves it as HideForm 1 or 0.
		 /// </summary>
		 private bool isFormHide;  //只是Bar往下移或往上移讀取使用者上次離開時bar的位置用
		 private string get_programfiles;  //系統環境變數:program files所代表的檔案路徑
		 private string current_command;  //使用者設定的按鈕連結變數
		 /// <summary>
		 /// Find_exe, Find_blank and Total_Length are scratch fields shared by the command-line
		 /// parsers in the D handler, launch_pgm_web and launch_default_internet, so each parse
		 /// overwrites them.
		 /// </summary>
		 private int Find_exe;  //掃瞄找.exe字串的開頭
		 private int Find_blank;  //掃瞄空白鍵的字串長度
		 private int Total_Length;  //掃瞄所有字串長度
		 private string default_email;  //預設的email字串
		 private string default_iexplorer;  //預設的IE字串
		 
		 /// <summary>
		 /// Shared registry handle: a button handler opens its key here and, on the custom path,
		 /// launch_pgm_web still reads from it before closing it, so it must not be closed or
		 /// reassigned in between.
		 /// </summary>
		 private RegistryKey readregistry1=null;  //讀取某路徑
		 private System.Windows.Forms.NotifyIcon notifyIcon;
		 private RegistryKey readregistry2;  //讀取某路徑
		 private System.Windows.Forms.PictureBox pictureBox_B;
		 private System.Windows.Forms.PictureBox pictureBox_A;  //press P button
		 private System.Windows.Forms.PictureBox pictureBox_C;  //press internet button
		 private System.Windows.Forms.PictureBox pictureBox_D;  //press email button
		 private System.Windows.Forms.PictureBox pictureBox_exit;  //press exit button 
		 private System.Windows.Forms.ImageList imageList_36_36;  //36x36 大小的icon圖型
		 private System.Windows.Forms.ImageList imageList_12_12;  //12x12 大小的icon圖型
		 private System.ComponentModel.IContainer components;
		 
		 /******************** User32 api function ********************/
		 [DllImport("user32.dll",EntryPoint="FindWindow")]
		 public static extern int FindWindow(string lpClassName,string lpWindowName);
		 
		 [DllImport("user32.dll",EntryPoint="SetWindowLong")]
		 public static extern int SetWindowLong(System.IntPtr window,int index,int value);
		 
		 [DllImport("user32.dll",EntryPoint="GetWindowLong")]
		 public static extern int GetWindowLong(System.IntPtr window,int index);

		 [DllImport("user32.dll",EntryPoint="SendMessage")]   //傳遞訊息
		 private static extern IntPtr SendMessage(IntPtr hWnd,uint Msg,int wParam,int lParam);
		 
		 [DllImport("user32.dll",EntryPoint="PostMessage")]   //傳遞訊息
		 private static extern IntPtr PostMessage(IntPtr hWnd,uint Msg,int wParam,int lParam);

		 //from Winproc class, deal proc
		 protected override void WndProc(ref System.Windows.Forms.Message m) //deal event
		 {
			// Any other message goes straight to base.WndProc; the 100 ms sleep applies whenever
			// this message arrives, hidden or not.
			if(m.Msg == sendmessage_callback)   //如果是SendMessage傳值進來
			 {
				 Thread.Sleep(100);
				if(isFormHide == true) //bar是往下移
				{                        
					pictureBox_A.Refresh();
					pictureBox_B.Refresh();
					pictureBox_C.Refresh();
					pictureBox_D.Refresh();
					pictureBox_exit.Refresh();
					Refresh();
					Location_X = Location.X;
					Location_Y = Location.Y;
					// Steps Y one pixel at a time from -200 to mouseOffset.Y, which slides the
					// strip down to its remembered position; a remembered Y of 10 gives 211 moves.
					for(int i=-200;i<=mouseOffset.Y;i++)  //啟動softbutton
					{
						Location = new System.Drawing.Point(mouseOffset.X, i);
					}
					isFormHide = false;  //啟動softbutton
					SetUIPosition();  //速控bar位置存入登錄檔
				}
			 }                      
			 // Called for every message, including the custom one, so default processing still
			 // happens.
			 base.WndProc(ref m);
		 }

		 /// <summary>
		 /// Clean up any resources being used.
		 /// </summary>
		 protected override void Dispose( bool disposing )
		 {
			// Only managed components are disposed, and only on an explicit Dispose, not from the
			// finalizer.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		 }

		 #region Windows Form Designer generated code
		 /// <summary>
		 /// Required method for Designer support - do not modify
		 /// the contents of this method with the code editor.
		 /// </summary>
		 private void InitializeComponent()
		 {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Tabletpc));
			this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
			this.pictureBox_B = new System.Windows.Forms.PictureBox();
			this.pictureBox_A = new System.Windows.Forms.PictureBox();
			this.pictureBox_C = new System.Windows.Forms.PictureBox();
			this.pictureBox_D = new System.Windows.Forms.PictureBox();
			this.pictureBox_exit = new System.Windows.Forms.PictureBox();
			this.imageList_36_36 = new System.Windows.Forms.ImageList(this.components);
			this.imageList_12_12 = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();

			this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
			this.notifyIcon.Text = "Alririo SoftButton";
			this.notifyIcon.Visible = true;
			this.notifyIcon.Click += new System.EventHandler(this.notifyIcon_Click);

			this.pictureBox_B.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_B.BackgroundImage")));
			this.pictureBox_B.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox_B.Location = new System.Drawing.Point(77, 32);
			this.pictureBox_B.Name = "pictureBox_B";
			this.pictureBox_B.Size = new System.Drawing.Size(36, 36);
			this.pictureBox_B.TabIndex = 0;
			this.pictureBox_B.TabStop = false;
			this.pictureBox_B.MouseHover += new System.EventHandler(this.pictureBox_B_MouseHover);
			this.pictureBox_B.MouseLeave += new System.EventHandler(this.pictureBox_B_MouseLeave);
			this.pictureBox_B.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_B_MouseDown);

			this.pictureBox_A.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_A.BackgroundImage")));
			this.pictureBox_A.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox_A.Location = new System.Drawing.Point(24, 32);
			this.pictureBox_A.Name = "pictureBox_A";
			this.pictureBox_A.Size = new System.Drawing.Size(36, 36);
			this.pictureBox_A.TabIndex = 1;
			this.pictureBox_A.TabStop = false;
			this.pictureBox_A.MouseHover += new System.EventHandler(this.pictureBox_A_MouseHover);
			this.pictureBox_A.MouseLeave += new System.EventHandler(this.pictureBox_A_MouseLeave);
			this.pictureBox_A.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_A_MouseDown);

			this.pictureBox_C.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_C.BackgroundImage")));
			this.pictureBox_C.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox_C.Location = new System.Drawing.Point(124, 32);
			this.pictureBox_C.Name = "pictureBox_C";
			this.pictureBox_C.Size = new System.Drawing.Size(36, 36);
			this.pictureBox_C.TabIndex = 2;
			this.pictureBox_C.TabStop = false;
			this.pictureBox_C.MouseHover += new System.EventHandler(this.pictureBox_C_MouseHover);
			this.pictureBox_C.MouseLeave += new System.EventHandler(this.pictureBox_C_MouseLeave);
			this.pictureBox_C.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_C_MouseDown);

			this.pictureBox_D.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_D.BackgroundImage")));
			this.pictureBox_D.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox_D.Location = new System.Drawing.Point(171, 32);
			this.pictureBox_D.Name = "pictureBox_D";
			this.pictureBox_D.Size = new System.Drawing.Size(36, 36);
			this.pictureBox_D.TabIndex = 3;
			this.pictureBox_D.TabStop = false;
			this.pictureBox_D.MouseHover += new System.EventHandler(this.pictureBox_D_MouseHover);
			this.pictureBox_D.MouseLeave += new System.EventHandler(this.pictureBox_D_MouseLeave);
			this.pictureBox_D.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_D_MouseDown);

			this.pictureBox_exit.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox_exit.BackgroundImage")));
			this.pictureBox_exit.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pictureBox_exit.Location = new System.Drawing.Point(201, 5);
			this.pictureBox_exit.Name = "pictureBox_exit";
			this.pictureBox_exit.Size = new System.Drawing.Size(12, 12);
			this.pictureBox_exit.TabIndex = 4;
			this.pictureBox_exit.TabStop = false;
			this.pictureBox_exit.MouseHover += new System.EventHandler(this.pictureBox_exit_MouseHover);
			this.pictureBox_exit.MouseLeave += new System.EventHandler(this.pictureBox_exit_MouseLeave);
			this.pictureBox_exit.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox_exit_MouseDown);

			this.imageList_36_36.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.imageList_36_36.ImageSize = new System.Drawing.Size(36, 36);
			this.imageList_36_36.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_36_36.ImageStream")));
			this.imageList_36_36.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList_12_12.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.imageList_12_12.ImageSize = new System.Drawing.Size(12, 12);
			this.imageList_12_12.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList_12_12.ImageStream")));
			this.imageList_12_12.TransparentColor = System.Drawing.Color.Transparent;
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.ControlDark;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(232, 90);
			this.Controls.Add(this.pictureBox_exit);
			this.Controls.Add(this.pictureBox_D);
			this.Controls.Add(this.pictureBox_C);
			this.Controls.Add(this.pictureBox_A);
			this.Controls.Add(this.pictureBox_B);
			this.Cursor = System.Windows.Forms.Cursors.Default;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Tabletpc";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "AlririoSoftButton";
			this.TopMost = true;
			this.TransparencyKey = System.Drawing.Color.Fuchsia;
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Tabletpc_MouseDown);
			this.Load += new System.EventHandler(Tabletpc_Load);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Tabletpc_MouseUp);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Tabletpc_MouseMove);
			this.ResumeLayout(false);
		 }
		 #endregion

		 /// <summary>
		 /// The main entry point for the application.
		 /// </summary>
		 //custom
		 [STAThread]
		 static void Main() 
		 {
		 	 // Runs the message loop until the form closes.
		 	 Application.Run(new Tabletpc());

		 }

		 /**Function about Designer events use start here**/

		 private void pictureBox_D_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) //custom email (e)
		 {
			 // Index 11 is the pressed image; the hover and leave handlers below switch D between
			 // 10 and 9.
			 pictureBox_D.BackgroundImage = imageList_36_36.Images[11];
			 try
			 {
				 launch_manager_4button_key=launch_manager_key+login_name+launch_manager_email_registry;

				 // OpenSubKey returns null if the key is missing; GetValue on it then throws, and
				 // the outer catch shows registry_not_found.
				 readregistry1 = Registry.CurrentUser.OpenSubKey(launch_manager_4button_key,false);
				 current_command=((string) readregistry1.GetValue("Current Command"));
				 if(current_command!=defaultvalue)
				 {
					// readregistry1 is left open here because launch_pgm_web reads the named
					// command from it and then closes it.
					launch_pgm_web(current_command);
				 }
				 else
				 {
					 readregistry1.Close();
					 readregistry1 = Registry.LocalMachine.OpenSubKey(email_registry,false);
					 // The default value of the mailto key names the handler class; the next line
					 // turns it into "mailto\<class>\shell\open\command", whose default value is
					 // the mail program's command line.
					 default_email=((string) readregistry1.GetValue("")); 
					 default_email=email_registry+"\\"+default_email+default_command_path;
					 readregistry2 = Registry.LocalMachine.OpenSubKey(default_email,false);
					 default_email=((string) readregistry2.GetValue(""));
					 readregistry1.Close();
					 readregistry2.Close();
					
					 ProcessStartInfo Info = new ProcessStartInfo();
					 // Looks for ".exe", then ".EXE"; a mixed case like ".Exe" matches neither and
					 // ends with registry_not_found.
					 Find_exe=default_email.IndexOf(".exe");
					 if(Find_exe==-1)
					 {
						 Find_exe=default_email.IndexOf(".EXE");
						 if(Find_exe==-1)
						 {
							 MessageBox.Show(registry_not_found);
							 return;
						 }
					 }
					 Total_Length= default_email.Length;
					 // Finds the first space at or after the ".exe" match. For "C:\Mail\mail.exe
					 // /m %1", FileName becomes "C:\Mail\mail.exe" and Arguments "/m %1"; with no
					 // space, the whole string is FileName and Arguments stay empty.
					 Find_blank=default_email.Substring(Find_exe,Total_Length-Find_exe).IndexOf(" ");
					 if (Find_blank==-1)
					 {
						 Find_blank=Total_Length;
					 }
					 else
					 {
						 Find_blank=Find_blank+Find_exe;
						 Info.Arguments=default_email.Substring(Find_blank+1,Total_Length-Find_blank-1);
					 }				
					 Info.FileName=default_email.Substring(0,Find_blank);
					 try
					 {
						 Process.Start(Info);
					 }
					 catch
					 {
						 MessageBox.Show(file_not_found);
					 }
				 }
			 }
			 catch { MessageBox.Show(registry_not_found); }
		 }

		 private void pictureBox_C_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)  //custom internet(c)
		 {
			 pictureBox_C.BackgroundImage = imageList_36_36.Images[8];
			 try
			 {
				 // Same lookup as the D handler, using the "Internet" suffix.
				 launch_manager_4button_key=launch_manager_key+login_name+launch_manager_internet_registry;

				 readregistry1 = Registry.CurrentUser.OpenSubKey(launch_manager_4button_key,false);
				 current_command=((string) readregistry1.GetValue("Current Command"));
				 if(current_command!=defaultvalue)
				 {
					 launch_pgm_web(current_command);
				 }
				 else
				 {
						readregistry1.Close();
						// Passing null lets launch_default_internet keep the handler's own
						// arguments, apart from the "-nohome" case.
						launch_default_internet(null);
				 }
			 }
			 catch { MessageBox.Show(registry_not_found); }
		 }

		 private void pictureBox_A_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)  //custom P(a)
		 {
			 // Index 2 is A's pressed image; A's hover and leave handlers use 1 and 0.
			 pictureBox_A.BackgroundImage = imageList_36_36.Images[2];
			 try
			 {
				 launch_manager_4button_key=launch_manager_key+login_name+launch_manager_p_registry;

				 readregistry1 = Registry.CurrentUser.OpenSubKey(launch_manager_4button_key,false);
				 current_command=((string) readregistry1.GetValue("Current Command"));
				 if(current_command!=defaultvalue)
				 {
					 launch_pgm_web(current_command);
				 }
				 else
				 {
					 readregistry1.Close();
					 ProcessStartInfo Info = new ProcessStartInfo();
					 Info.Arguments=launch_manager_argment;
					 // Launcher path = get_programfiles + "\Launch_Manager\Launch_Manager.exe"; a
					 // start failure shows file_not_found, while a registry failure reaches the
					 // outer catch.
					 launch_manager_launch = get_programfiles + launch_manager;
					 Info.FileName=launch_manager_launch;
					 try
					 {
						 Process.Start(Info);
					 }
					 catch
					 {
						 MessageBox.Show(file_not_found);
					 }
				 }
			 }
			 catch { MessageBox.Show(registry_not_found); }
		 }

		 private void Tabletpc_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		 {
			 // isMouseDown is cleared on left mouse-up; while it is set, every move repositions
			 // the form.
			 if (isMouseDown == true) 
			 {
				 System.Drawing.Point position = System.Windows.Forms.Control.MousePosition;
				 // The form's top-left becomes the cursor position plus mouseOffset, so an offset
				 // of (-30, -5) keeps the cursor 30 px right of and 5 px below the corner.
				 position.Offset(mouseOffset.X, mouseOffset.Y);
				 Location = position;
			 }
		 }

		 private void Tabletpc_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		 {
			 if(e.Button == System.Windows.Forms.MouseButtons.Left) 
			 {
				 isMouseDown=false;
				 // The drop position is saved at once, so the registry always holds the last
				 // dragged location.
				 SetUIPosition();
			 }
		 }
		 /**Function about Designer events use end**/

		 /**
		 *
		 *   SetUIPosition
		 * 	 store UI postion
		 * 	 儲存速控UI目前位置
		 * 
		 */

         private void SetUIPosition()
         {
             try
             {
                 // Opened writable. If the key does not exist the handle is null, the first
                 // SetValue throws, and the catch shows registry_not_found without saving
                 // anything.
                 readregistry1 = Registry.CurrentUser.OpenSubKey(acersoftbutton_registry, true);

                 readregistry1.SetValue("MouseOffset_X", mouseOffset.X);
                 readregistry1.SetValue("MouseOffset_Y", mouseOffset.Y);
                 readregistry1.SetValue("LocationX", Location.X);
                 readregistry1.SetValue("LocationY", Location.Y);
                 // Stored as an integer, 1 for hidden and 0 for shown, so a later read can restore
                 // the hidden state.
                 if (isFormHide == true) FormHide = 1;
                 else FormHide = 0;
                 readregistry1.SetValue("HideForm", FormHide);
                 readregistry1.Close();
             }
             catch
             {
                 MessageBox.Show(registry_not_found);
             }
         }

		 /**Function about Designer change image start here**/	
		 private void pictureBox_D_MouseLeave(object sender, System.EventArgs e)  //pictureBox_D change to _1
		 {
			 pictureBox_D.BackgroundImage = imageList_36_36.Images[9];
		 }

		 private void pictureBox_D_MouseHover(object sender, System.EventArgs e) //pictureBox_D change to _2
		 {
			 pictureBox_D.BackgroundImage = imageList_36_36.Images[10];
		 }

		 private void pictureBox_exit_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		 {
			 // The current position is kept in mouseOffset before sliding, because the show paths
			 // slide back to mouseOffset, not to Location_X or Location_Y.
			 mouseOffset.X=Location.X;
			 mouseOffset.Y=Location.Y;

			 // Steps Y down one pixel at a time to -200, which moves the strip off the top edge; a
			 // start at Y = 10 gives 211 moves.
			 for(int i=mouseOffset.Y; i>=-200; i--)
			 {
				 Location = new System.Drawing.Point(mouseOffset.X, i);
			 }
			 Location_X=Location.X;
			 Location_Y=Location.Y;
			 isFormHide= true;

			 // Saved after isFormHide is set, so HideForm is written as 1 together with the
			 // remembered offset.
			 SetUIPosition();
		 }

		 private void pictureBox_exit_MouseHover(object sender, System.EventArgs e)
		 {
			 // The exit box uses the 12x12 list: index 1 on hover, index 0 on leave.
			 pictureBox_exit.BackgroundImage = imageList_12_12.Images[1];
		 }

		 private void pictureBox_exit_MouseLeave(object sender, System.EventArgs e)
		 {
			 pictureBox_exit.BackgroundImage = imageList_12_12.Images[0];
		 }


		 private void pictureBox_A_MouseLeave(object sender, System.EventArgs e)  //pictureBox_A change to _1
		 {
			 pictureBox_A.BackgroundImage = imageList_36_36.Images[0];
		 }

		 private void pictureBox_A_MouseHover(object sender, System.EventArgs e) //pictureBox_A change to _2
		 {
			 pictureBox_A.BackgroundImage = imageList_36_36.Images[1];
		 }

		 private void pictureBox_B_MouseLeave(object sender, System.EventArgs e)  //pictureBox_B change to _1
		 {
			 pictureBox_B.BackgroundImage = imageList_36_36.Images[3];
		 }

		 private void pictureBox_B_MouseHover(object sender, System.EventArgs e) //pictureBox_B change to _2
		 {
			 pictureBox_B.BackgroundImage = imageList_36_36.Images[4];
		 }

		 private void pictureBox_C_MouseLeave(object sender, System.EventArgs e)  //pictureBox_C change to _1
		 {
			 pictureBox_C.BackgroundImage = imageList_36_36.Images[6];
		 }

		 private void pictureBox_C_MouseHover(object sender, System.EventArgs e)  //pictureBox_C change to _2
		 {
			 pictureBox_C.BackgroundImage = imageList_36_36.Images[7];
		 }
		 /**Function about Designer change image end here**/	


		 /**
		 *
		 *   launch_pgm_web
		 * 	 Launch program(ex:word) or web(ex:google)
		 * 	 啟動程式或網頁
		 * 
		 */
		 private void launch_pgm_web(string current_command)
		 {
			 // The button's "Current Command" value names another value under the same key;
			 // "Current Command" = "2" leads to reading "Command 2".
			 current_command = "Command " + current_command;

			 // Reads through readregistry1, so the caller must not have closed it yet.
			 current_command = ((string)readregistry1.GetValue(current_command));

			 readregistry1.Close();

			 Total_Length = current_command.Length;
			 Find_exe = current_command.Substring(2, Total_Length - 2).IndexOf(";");
			 string parameter = current_command.Substring(Find_exe + 1 + 2, Total_Length - (Find_exe + 1) - 2);

			 // Type "1" hands the parameter to Process.Start directly, which uses the shell's
			 // association for it; any other type passes it as the argument to the default http
			 // handler.
			 if (current_command.Substring(0, 1) == "1")  //SET URL
			 {
				 Process.Start(parameter);
			 }
			 else   //SET PATH
			 {
				 launch_default_internet(parameter);
			 }
		 }

		 private void launch_default_internet(string webaddress)
		 {
			 // Opens HKEY_CLASSES_ROOT\http\shell\open\command and reads its default value, then
			 // appends "\shell\open\command" to that text and reads the default value of the
			 // resulting second key. Either lookup failing throws out of this method.
			 readregistry1 = Registry.ClassesRoot.OpenSubKey(iexplorer_registry, false);
			 default_iexplorer = ((string)readregistry1.GetValue(""));
			 default_iexplorer = default_iexplorer + default_command_path;
			 readregistry2 = Registry.ClassesRoot.OpenSubKey(default_iexplorer, false);
			 default_iexplorer = ((string)readregistry2.GetValue(""));

			 readregistry1.Close();
			 readregistry2.Close();

			 ProcessStartInfo Info = new ProcessStartInfo();
			 Find_exe = default_iexplorer.IndexOf(".exe");
			 if (Find_exe == -1)
			 {
				 Find_exe = default_iexplorer.IndexOf(".EXE");
				 if (Find_exe == -1)
				 {
					 // Unlike the mail path, a missing ".exe" here shows file_not_found.
					 MessageBox.Show(file_not_found);
					 return;
				 }
			 }
			 Total_Length = default_iexplorer.Length;
			 Find_blank = default_iexplorer.Substring(Find_exe, Total_Length - Find_exe).IndexOf(" ");
			 if (Find_blank == -1)
			 {
				 Find_blank = Total_Length;
			 }
			 else
			 {
				 Find_blank = Find_blank + Find_exe;
				 Info.Arguments = default_iexplorer.Substring(Find_blank + 1, Total_Length - Find_blank - 1);
			 }
			 Info.FileName = default_iexplorer.Substring(0, Find_blank);
			 // A supplied address replaces whatever arguments the registry command line carried.
			 if (webaddress != null)  //啟動有實際內容的網頁
			 {
				Info.Arguments = webaddress;
			 }
			 else if (Info.Arguments == "-nohome")  //啟動預設的網頁
			 {
					Info.Arguments = "";
			 }

			 try
			 {
				 Process.Start(Info);
			 }
			 catch
			 {
				 MessageBox.Show(file_not_found);
			 }
		 }

		 private void notifyIcon_Click(object sender, System.EventArgs e)
		 {
			 // The tray icon toggles the strip: if hidden, it slides back to mouseOffset just as
			 // WndProc does; otherwise it hides the strip the same way the exit box does.
			 if(isFormHide == true) //bar是往下移
			 {
				 pictureBox_A.Refresh();
				 pictureBox_B.Refresh();
				 pictureBox_C.Refresh();
				 pictureBox_D.Refresh();
				 pictureBox_exit.Refresh();
				 Refresh();
				 Location_X = Location.X;
				 Location_Y = Location.Y;
				 for(int i=-200;i<=mouseOffset.Y;i++)
				 {
					 Location = new System.Drawing.Point(mouseOffset.X,i);
				 }
				 isFormHide = false;
				 SetUIPosition();
			 }
			 else
			 {
				 // The current position is remembered first so the next click can slide back to
				 // it.
				 mouseOffset.X=Location.X;
				 mouseOffset.Y=Location.Y;

				 for(int i=mouseOffset.Y; i>=-200; i--)
				 {
					 Location = new System.Drawing.Point(mouseOffset.X, i);
				 }
				 isFormHide= true;
				 SetUIPosition();
			 }
		 }
	}	
}
