/*
 * Declares helpers for returning to the main menu, finding install and skin directories, loading
 * skin images, reading configuration XML, playing or queuing audio and video, reading playlist
 * position, identifying the client and changing volume.
 */
namespace CALRILOR.Public
{
    using System.Collections;
    using System.Windows.Forms;
    using System.Xml;
    using System.Drawing;

	public interface IPluginHelper
	{
		void ReturnToMainMenu();
		string GetSkinRootDirectory(); 
		string GetInstallDirectory();
		string getStandardSkinDirectory();
		Image getSkinImage(string imageName, string skinSubDirectory);
		XmlDocument GetConfiguration();
		void PlayVideoFile(string filename);
		void PlayAudioFile(string filename);
		void PlayAudioFiles(Queue files);
		void AddAudioFileToQueue(string files);
		IList GetAudioPlayList(out int currentIndex,out int trackDuration,out int playbackPosition);
        string GetClientIdentifier();
        void VolumeIncrease();
        void VolumeDecrease();
	}
}
