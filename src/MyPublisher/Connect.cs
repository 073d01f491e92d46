/*
 * Hooks the publisher into the Visual Studio host. On UI setup it registers one named command,
 * reports that command as supported and enabled whenever it is asked, and on execution opens the
 * Publisher form modally, handing it the host's automation object stored at connection time.
 */
using System;
using Extensibility;
using EnvDTE;
using EnvDTE80;


namespace MyPublisher
{
	/// <summary>The object for implementing an Add-in.</summary>
	/// <seealso class='IDTExtensibility2' />
	public class Connect : IDTExtensibility2, IDTCommandTarget
    {
        /// <summary>
        /// Set in OnConnection from the host's DTE2; Exec hands it to the form.
        /// </summary>
        private DTE2 _applicationObject;
        private AddIn _addInInstance;

        public Connect() {}
		
		public void OnConnection(object application, ext_ConnectMode connectMode, object addInInst, ref Array custom)
		{
			_applicationObject = (DTE2)application;
			_addInInstance = (AddIn)addInInst;
			// Only the UI-setup connect mode registers the command; every other mode just keeps
			// the host and add-in objects.
			if (connectMode == ext_ConnectMode.ext_cm_UISetup)
			{
				object[] contextGUIDS = new object[] { };
				// Registered as "MyPublisher", so its full name is MyPublisher.Connect.MyPublisher.
				((Commands2)_applicationObject.Commands).AddNamedCommand2(_addInInstance, "MyPublisher", "MyPublisher", "Publishes the web deployment project", true, 59, ref contextGUIDS,
					(int)vsCommandStatus.vsCommandStatusSupported + (int)vsCommandStatus.vsCommandStatusEnabled, (int)vsCommandStyle.vsCommandStylePictAndText, vsCommandControlType.vsCommandControlTypeButton);
			}
		}

		public void OnDisconnection(Extensibility.ext_DisconnectMode disconnectMode, ref Array custom){}		
		public void OnAddInsUpdate(ref Array custom){}		
		public void OnStartupComplete(ref Array custom){}		
		public void OnBeginShutdown(ref Array custom){}
		
		public void QueryStatus(string commandName, vsCommandStatusTextWanted neededText, ref vsCommandStatus status, ref object commandText)
		{
			if(neededText == vsCommandStatusTextWanted.vsCommandStatusTextWantedNone)
            {
                // Any other command name leaves the status as the host passed it in.
                if (commandName == "MyPublisher.Connect.MyPublisher")
                {

                    status = vsCommandStatus.vsCommandStatusEnabled | vsCommandStatus.vsCommandStatusSupported;

                }
			}
		}

		public void Exec(string commandName, vsCommandExecOption executeOption, ref object varIn, ref object varOut, ref bool handled)
        {
            // Stays false for other commands or options so the host can route them elsewhere.
            handled = false;

            if (executeOption == vsCommandExecOption.vsCommandExecOptionDoDefault)
            {

                if (commandName == "MyPublisher.Connect.MyPublisher")
                {

                    handled = true;

                    MyPublisher.Publisher oFrm = new Publisher(this._applicationObject);

                    // ShowDialog blocks Exec until the form is closed, so the command runs one
                    // publish form at a time.
                    oFrm.ShowDialog();

                }
            }
        }
	}
}
