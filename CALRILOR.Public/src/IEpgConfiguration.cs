/*
 * Declares a configuration supplying an IEpgSource reader that loads, saves or deletes its
 * settings per captureSourceOID.
 */
using System.Data.OleDb;

namespace CALRILOR.Public
{
	public interface IEpgConfiguration
	{
		IEpgSource getReader();
		string getName();
		string getConfigurationFormClassName();
		void Load(int captureSourceOID);
		void Delete(OleDbConnection connection, int captureSourceOID);
		void Save(OleDbConnection connection, int captureSourceOID);
	}
}
