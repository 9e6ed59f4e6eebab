/*
 * Stores and reads diagnostic messages through two stored procedures on the database that
 * Enterprise Library's DatabaseFactory supplies by default. WriteMessage maps each message field
 * to an input parameter. GetMessages passes the query filters and turns each returned row into a
 * DiagnosticMsg. DataReaderExtensions reads columns by name and turns DBNull into null.
 */
using System.Collections.Generic;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Data;
using System.Data.Common;

namespace DiagnosticExplorer
{
    public class SqlLoggingService : ILogReader, ILogWriter
    {
		public void WriteMessage(DiagnosticMsg msg)
        {
            // Calling CreateDatabase with no name uses the default database from configuration,
            // and a new Database object is made on every call.
            var db = DatabaseFactory.CreateDatabase();
			using (var command = db.GetStoredProcCommand("Diagnostics_Insert"))
            {
                db.AddInParameter(command, "Date", DbType.DateTime, msg.Date);
                db.AddInParameter(command, "Category", DbType.String, msg.Category);
				// The message's Level is stored as the procedure's Severity parameter and read
				// back from the Severity column.
				db.AddInParameter(command, "Severity", DbType.Int32, msg.Level);
                db.AddInParameter(command, "Process", DbType.String, msg.Process);
                db.AddInParameter(command, "User", DbType.String, msg.User);
                db.AddInParameter(command, "Machine", DbType.String, msg.Machine);
                db.AddInParameter(command, "Message", DbType.String, msg.Message);
                db.ExecuteNonQuery(command);
            }
        }

        public IList<DiagnosticMsg> GetMessages(LogQuery query)
        {
            var db = DatabaseFactory.CreateDatabase();
			using (var command = db.GetStoredProcCommand("Diagnostics_Get"))
            {
                db.AddInParameter(command, "StartDate", DbType.DateTime, query.StartDate);
                db.AddInParameter(command, "EndDate", DbType.DateTime, query.EndDate);
                db.AddInParameter(command, "Machine", DbType.String, query.Machine);
                db.AddInParameter(command, "Message", DbType.String, query.Message);
                db.AddInParameter(command, "MinSeverity", DbType.Int32, query.MinSeverity);
                db.AddInParameter(command, "Process", DbType.String, query.Process);
                // Filtering and the record limit are left to the stored procedure; this code only
                // passes the values on.
                db.AddInParameter(command, "MaxRecords", DbType.Int32, query.MaxRecords);

                var result = new List<DiagnosticMsg>();

                // The reader is disposed before returning, so the list is fully loaded by then.
                using (var reader = db.ExecuteReader(command))
                {
                    while (reader.Read())
                    {
						var msg = new DiagnosticMsg();
						// Date and Severity are read as nullable values and then unwrapped with
						// .Value, so a NULL in either column throws InvalidOperationException.
						msg.Date = reader.GetDateTime("Date").Value;
						msg.Level = reader.GetInt32("Severity").Value;
						msg.Category = reader.GetString("Category");
						msg.Process = reader.GetString("Process");
						msg.User = reader.GetString("User");
						msg.Machine = reader.GetString("Machine");
						msg.Message = reader.GetString("Message");
						result.Add(msg);
                    }
                }
                return result;
            }
        }

    }

    public static class DataReaderExtensions
    {
        /// <summary>
        /// These overloads take a column name, so they are chosen over IDataReader's own
        /// ordinal-based methods. GetOrdinal throws if the column is missing, and a DBNull value
        /// becomes null.
        /// </summary>
        public static string GetString(this IDataReader reader, string field)
        {
            var ordinal = reader.GetOrdinal(field);
            if (reader.IsDBNull(ordinal))
                return null;
            else
                return reader.GetString(ordinal);
        }

        /// <summary>
        /// Works the same way as the string overload, but returns DateTime?.
        /// </summary>
        public static DateTime? GetDateTime(this IDataReader reader, string field)
        {
            var ordinal = reader.GetOrdinal(field);
            if (reader.IsDBNull(ordinal))
                return null;
            else
                return reader.GetDateTime(ordinal);
        }

        /// <summary>
        /// Works the same way as the string overload, but returns int?.
        /// </summary>
        public static int? GetInt32(this IDataReader reader, string field)
        {
            var ordinal = reader.GetOrdinal(field);
            if (reader.IsDBNull(ordinal))
                return null;
            else
                return reader.GetInt32(ordinal);
        }
    }
}
