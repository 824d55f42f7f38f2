/*
 * Sets up the floating bar when it starts and handles two of its mouse presses. Tabletpc_Load
 * reads the Program Files folder from HKLM, quits if the framework key is absent, builds the
 * eManager path, then restores the location, the hide flag and the saved offset from the per-user
 * key. Any registry failure during Load only shows registry_not_found. pictureBox_B_MouseDown
 * needs login_name, defaultvalue and eManager, all set by Load, and either hands the configured
 * command to launch_pgm_web or, for the default marker, starts eManager.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.Win32;
//Tabletpc 的其餘部分：建構子、啟動時讀取登錄檔、拖曳、E 按鈕。
namespace tabletpc
{
	public partial class Tabletpc
	{
		 public Tabletpc()
		 {
			 InitializeComponent();
		 }

		 /**
		 *
		 *   Tabletpc_Load
		 * 	 read the settings and the saved UI position
		 * 	 讀取設定及上次儲存的速控UI位置
		 * 
		 */
		 private void Tabletpc_Load(object sender, System.EventArgs e)
		 {
			 login_name = Environment.UserName;
			 // What Launch Manager stores in "Current Command" when its Default button is chosen.
			 defaultvalue = "Default";
			 try
			 {
				 readregistry1 = Registry.LocalMachine.OpenSubKey(programfiles_dir, false);
				 get_programfiles = ((string) readregistry1.GetValue("ProgramFilesDir"));
				 readregistry1.Close();

				 // Without the Empowering Framework the default programs are not installed.
				 readregistry1 = Registry.LocalMachine.OpenSubKey(alririoEmpoweringFramework, false);
				 // OpenSubKey returns null for a missing key instead of throwing, so the check is
				 // explicit; the return keeps Load from reading positions after Exit.
				 if(readregistry1 == null)
				 {
					 MessageBox.Show(Alririo_registry_not_found);
					 Application.Exit();
					 return;
				 }
				 readregistry1.Close();
				 eManager = get_programfiles + "\\" + AlririoFrameworkDir + "\\" + AlririoFrameworkDirPGM;

				 // Restores what SetUIPosition saved.
				 readregistry1 = Registry.CurrentUser.OpenSubKey(acersoftbutton_registry, false);
				 // A missing value takes the default; a value stored as another type fails the
				 // cast and lands in the catch.
				 Location_X = (int) readregistry1.GetValue("LocationX", default_UI_LocationX);
				 Location_Y = (int) readregistry1.GetValue("LocationY", default_UI_LocationY);
				 Location = new System.Drawing.Point(Location_X, Location_Y);
				 FormHide = (int) readregistry1.GetValue("HideForm", default_UI_HideForm);
				 // Only exactly 1 counts as hidden; any other number shows the bar.
				 isFormHide = (FormHide == 1);
				 mouseOffset.X = (int) readregistry1.GetValue(MouseLocation + "_X", 0);
				 mouseOffset.Y = (int) readregistry1.GetValue(MouseLocation + "_Y", 0);
				 readregistry1.Close();
			 }
			 catch
			 {
				 MessageBox.Show(registry_not_found);
			 }
		 }

		 private void Tabletpc_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		 {
			 // Only the left button starts a drag; Tabletpc_MouseMove adds the negated grab point.
			 if(e.Button == System.Windows.Forms.MouseButtons.Left)
			 {
				 // A grab at (10,5) gives (-10,-5); added to a cursor at (400,300), that puts the
				 // bar at (390,295).
				 mouseOffset = new System.Drawing.Point(-e.X, -e.Y);
				 isMouseDown = true;
			 }
		 }

		 private void pictureBox_B_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)  //custom E(b)
		 {
			 // The pressed picture is set before the registry is read, so it shows even when the
			 // launch fails.
			 pictureBox_B.BackgroundImage = imageList_36_36.Images[5];
			 try
			 {
				 launch_manager_4button_key=launch_manager_key+login_name+launch_manager_e_registry;

				 readregistry1 = Registry.CurrentUser.OpenSubKey(launch_manager_4button_key,false);
				 // If the per-user key is missing, readregistry1 is null and this line throws,
				 // which the outer catch reports as registry_not_found.
				 current_command=((string) readregistry1.GetValue("Current Command"));
				 if(current_command!=defaultvalue)
				 {
					 launch_pgm_web(current_command);
				 }
				 else
				 {
					 readregistry1.Close();
					 ProcessStartInfo Info = new ProcessStartInfo();
					 Info.FileName=eManager;
					 try
					 {
						 // This has its own catch so a missing program reports file_not_found
						 // rather than registry_not_found.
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
	}
}
