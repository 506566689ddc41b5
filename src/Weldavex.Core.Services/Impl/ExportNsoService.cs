/*
 * Builds an export file by copying the SQLite database and pruning the copy down to the given
 * listeners. It then splits every training record onto its own listener row and deletes rows that
 * fail validity checks. After that it drops the Configurations table, gzip-compresses the file in
 * place and flags the listeners as exported through the repository. Compress must run after
 * Cleanup, because Compress replaces the file's contents with gzip bytes. The exported flag is set
 * last, so an exception in any earlier step leaves the flags unchanged.
 */
using System.IO.Compression;
using System.Text;
using Weldavex.Common.Services;
using Weldavex.Common.Services.Db;
using Weldavex.Domain;
using Microsoft.Data.Sqlite;

namespace Weldavex.Core.Services.Impl;

public class ExportNsoService : IExportNsoService
{
    private readonly IListenerRepo _listenerRepo;

    public ExportNsoService(IListenerRepo listenerRepo)
    {
        _listenerRepo = listenerRepo;
    }

    public void Export(string dbPath, string filename, IEnumerable<Listener> listeners)
    {
        // An empty file name or an empty or null listener sequence returns before anything is
        // copied or flagged.
        if (string.IsNullOrEmpty(filename))
            return;

        if (!(listeners?.Any() ?? false))
            return;

        // The copy overwrites any existing file, and all deletions below act on the copy only.
        File.Copy(dbPath, filename, true);
        Cleanup(filename, listeners);

        Compress(new FileInfo(filename));

        _listenerRepo.SetExportedNsoFlag(listeners.ToList(),true);
    }

    private void Cleanup(string filepath, IEnumerable<Listener> listeners)
    {
        using var connection = new SqliteConnection("Data Source=" + filepath);
        connection.Open();

        //удаляем записи об обучении
        using (var command = new SqliteCommand("DELETE FROM ListenerPrograms where ListenerId not in (" + string.Join(",", listeners.Select(i => $"'{i.Id}'".ToUpperInvariant())) + ")", connection))
        {
            command.ExecuteNonQuery();
        }

        //удаляем записи о слушателях
        using (var command = new SqliteCommand("DELETE FROM Listeners where Id not in (" + string.Join(",", listeners.Select(i => $"'{i.Id}'".ToUpperInvariant())) + ")", connection))
        {
            command.ExecuteNonQuery();
        }

        //Трансформируем записи об обучении смеха в простые программы обучения
        TransformMixPrograms(connection);

        //удаляем записи об обучении невалидные для НСО
        using (var command = new SqliteCommand(
                   @"
delete from ListenerPrograms where ListenerId in
(

    select DISTINCT Id from 
    (
        select ListenerId as Id from ListenerPrograms WHERE 
            code = 0 or
            EducationForm = '00000000-0000-0000-0000-000000000000' or
            Duration = '00000000-0000-0000-0000-000000000000' 

        UNION

        select Id from Listeners where 
	        length(Firstname) = 0 or 
	        length(Lastname) = 0 or 
	        length(Middlename) = 0 or 
	        length(Snils) = 0 or 
	        length(Position) = 0 or
	        Category = '00000000-0000-0000-0000-000000000000' or
	        length(EmployerName) = 0 or
	        length(EmployerInn) = 0 or
	        EmployerOwnership = '00000000-0000-0000-0000-000000000000' or
	        EmployerActivity = '00000000-0000-0000-0000-000000000000' or
	        EmployerLocation = '00000000-0000-0000-0000-000000000000' or
            EmployerLocation = '75F2C0B6-F971-4857-8B9A-38D730CA1662' or
	        length(EducationProtocolNumber) = 0 or
	        EducationAttestationDate = '0001-01-01 00:00:00'
    )
)", connection))
        {
            command.ExecuteNonQuery();
        }

        //удаляем записи о слушателях невалидные для НСО
        using (var command = new SqliteCommand(
                   @"
delete from Listeners where Id in
(

    select DISTINCT Id from 
    (
        select ListenerId as Id from ListenerPrograms WHERE 
            code = 0 or
            EducationForm = '00000000-0000-0000-0000-000000000000' or
            Duration = '00000000-0000-0000-0000-000000000000' 

        UNION

        select Id from Listeners where 
	        length(Firstname) = 0 or 
	        length(Lastname) = 0 or 
	        length(Middlename) = 0 or 
	        length(Snils) = 0 or 
	        length(Position) = 0 or
	        Category = '00000000-0000-0000-0000-000000000000' or
	        length(EmployerName) = 0 or
	        length(EmployerInn) = 0 or
	        EmployerOwnership = '00000000-0000-0000-0000-000000000000' or
	        EmployerActivity = '00000000-0000-0000-0000-000000000000' or
	        EmployerLocation = '00000000-0000-0000-0000-000000000000' or
            EmployerLocation = '75F2C0B6-F971-4857-8B9A-38D730CA1662' or
	        length(EducationProtocolNumber) = 0 or
	        EducationAttestationDate = '0001-01-01 00:00:00'
    )
)", connection))
        {
            command.ExecuteNonQuery();
        }

        using (var command = new SqliteCommand("DROP TABLE Configurations", connection))
        {
            command.ExecuteNonQuery();
        }

        // Pooled connections are released so that the file is not held open when Compress reads it
        // and File.Replace overwrites it.
        SqliteConnection.ClearAllPools();
        connection.Close();
    }

    /// <summary>
    /// For each listener-program pair, inserts a new listener that copies the listener's fields and
    /// takes the program's attestation date, completion and protocol number. The program is moved
    /// to the new listener, and the original listener's protocol number is blanked. A listener with
    /// two programs thus becomes two new listeners. The original is left with an empty protocol
    /// number, which makes the later validity delete remove it.
    /// </summary>
    private void TransformMixPrograms(SqliteConnection connection)
    {
        using (var cmd = connection.CreateCommand())
        {
            cmd.CommandText = @"
                    PRAGMA synchronous = OFF;
                    PRAGMA journal_mode = OFF;
                    PRAGMA foreign_keys = ON;";
            cmd.ExecuteNonQuery();
        }

        using (var tx = connection.BeginTransaction())
        {
            //выборка читается целиком до вставок и переносов ниже, иначе новые слушатели попадают в неё снова
            using (var command = new SqliteCommand("with rows as materialized (select \r\n    l.Firstname,\r\n    l.Lastname,\r\n    l.Middlename,\r\n    l.Snils,\r\n    l.Position,\r\n    l.Category,\r\n    l.EmployerName,\r\n    l.EmployerInn,\r\n    l.EmployerOwnership,\r\n    l.EmployerActivity,\r\n    l.EmployerLocation,\r\n    p.AttestationDate,\r\n    p.Completed,\r\n    p.ProtocolNumber,\r\n    p.Id,\r\n    p.ListenerId\r\nFROM Listeners l JOIN ListenerPrograms p ON l.Id = p.ListenerId) select * from rows", connection, tx))
            {
                using (var reader = command.ExecuteReader())
                {

                    if (reader.HasRows)
                    {
                        while (reader.Read())
                        {
                            var programId = reader.GetString(14);
                            var listenerId = reader.GetString(15);

                            var newListenerId = Guid.NewGuid().ToString().ToUpper();
                            // The insert is positional, so it relies on the Listeners columns
                            // coming in the same order as reader columns 0 to 13, followed by two
                            // further columns set to 0.
                            using (var cmd = new SqliteCommand("insert into Listeners values\r\n(\r\n@newListenerId,\r\n@p0,\r\n@p1,\r\n@p2,\r\n@p3,\r\n@p4,\r\n@p5,\r\n@p6,\r\n@p7,\r\n@p8,\r\n@p9,\r\n@p10,\r\n@p11,\r\n@p12,\r\n@p13,\r\n0,\r\n0\r\n)", connection, tx))
                            {
                                cmd.Parameters.AddWithValue("@newListenerId", newListenerId);
                                for (var index = 0; index <= 13; index++)
                                    cmd.Parameters.AddWithValue($"@p{index}", reader.IsDBNull(index) ? "" : reader.GetString(index));
                                cmd.ExecuteNonQuery();
                            }

                            // Re-pointing the program by its own id, read from column 14, keeps
                            // each program attached to exactly one new listener.
                            using (var cmd = new SqliteCommand("UPDATE ListenerPrograms SET ListenerId = @newListenerId WHERE Id = @programId", connection, tx))
                            {
                                cmd.Parameters.AddWithValue("@newListenerId", newListenerId);
                                cmd.Parameters.AddWithValue("@programId", programId);
                                cmd.ExecuteNonQuery();
                            }

                            using (var cmd = new SqliteCommand("UPDATE Listeners SET EducationProtocolNumber = '' WHERE Id = @listenerId", connection, tx))
                            {
                                cmd.Parameters.AddWithValue("@listenerId", listenerId);
                                cmd.ExecuteNonQuery();
                            }
                        }
                    }
                }
            }
            // All inserts and updates become visible together at commit; an exception before this
            // point disposes the transaction uncommitted.
            tx.Commit();
        }
    }

    public void Compress(FileInfo fi)
    {
        // The compressed data goes to a sibling file with ".gz" appended, because the original
        // cannot be read and overwritten at once.
        var compressedFileName = fi.FullName + ".gz";

        using (FileStream originalFileStream = fi.OpenRead())
        {
            using (FileStream compressedFileStream = File.Create(compressedFileName))
            {
                using (GZipStream compressionStream = new GZipStream(compressedFileStream, CompressionMode.Compress))
                {
                    originalFileStream.CopyTo(compressionStream);
                }
            }
        }

        // The streams are closed by this point, so the replace can move the gzip file onto the
        // original name. No backup is kept, and the final file keeps its original name though it
        // now holds gzip data.
        File.Replace(compressedFileName, fi.FullName, null);
    }
}
