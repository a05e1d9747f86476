namespace CALRILOR.Public
{
	using System.Data.OleDb;

	/// <summary>
	/// Tunes a capture source and stores its settings. Load, Save and Delete are all keyed by the
	/// capture source's primary key.
	/// </summary>
	public interface IChannelChanger
	{
		// Sets the channel to the requested channel.
		void setChannel(int channel);

		// Loads configuration information based on a capturesource primary key.
		void Load(int captureSourceOID);

		// Deletes the current configuration from the database.
		void Delete(OleDbConnection connection, int captureSourceOID);

		// Saves the current state to the database.
		void Save(OleDbConnection connection, int captureSourceOID);

		// name of the channel changer
		string getName();

		// classname of the configuration class
		string getConfigurationFormClassName();
	}
}
