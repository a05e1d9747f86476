/*
 * Declares a configuration that yields a recording source and loads, saves or deletes its settings
 * per captureSourceOID.
 */
using System.Data.OleDb;

namespace CALRILOR.Public
{
	public interface IRecordingSourceConfiguration
	{
		IRecordingSource getRecordingSource();
		void Save(OleDbConnection connection, int captureSourceOID);
		void Delete(OleDbConnection connection, int captureSourceOID);
		void Load(int captureSourceOID);
		string getName();
		string getConfigurationFormClassName();
	}
}
