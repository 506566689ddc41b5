/*
 * Entity Framework Core context over a SQLite database, exposing settings, named configurations,
 * education centers and listeners with their programs. Before a context is first used, the
 * constructor runs three schema upgrades in a fixed order. Each upgrade probes for a table or
 * column with raw SQL and, when the probe fails with a SqliteException, creates the missing
 * structure and moves older data into it. A static flag shared by all instances makes later
 * contexts skip the upgrades once one context has run them. The model links each listener to its
 * programs through a required ListenerId and stores configuration names as text.
 */
using Weldavex.Domain.Configuration;
using Weldavex.Domain.Entity;
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;

namespace Weldavex.Core.Services.Db.Impl
{
    public class WeldavexDbContext : DbContext
    {
        /// <summary>
        /// Shared by every instance in the process and set in the finally block of each upgrade, so
        /// after the first attempt later contexts skip the upgrades even if a step threw.
        /// </summary>
        private static bool _upgraded = false;
        
        public DbSet<Settings> Settings { get; set; }
        public DbSet<Configuration> Configurations { get; set; }
        public DbSet<EducationCenter> EducationCenters { get; set; }
        public DbSet<Listener> Listeners { get; set; }
        
        public WeldavexDbContext(DbContextOptions<WeldavexDbContext> options)
            : base(options)
        {
            // The base constructor has already taken the options, so Database can run raw SQL
            // here; each step probes first, so it does nothing when its change is already present.
            if (!_upgraded)
            {
                UpgradeDb_1();
                UpgradeDb_2();
                UpgradeDb_3();
            }
        }

        private void UpgradeDb_1()
        {
            // Creates the key-value table; a SqliteException, for example when the table already
            // exists, returns false and skips the data moves that need it.
            bool TryCreateConfigurations()
            {
                try
                {
                    Database.ExecuteSqlRaw(@"
CREATE TABLE ""Configurations"" (
	""Name""	TEXT NOT NULL UNIQUE,
	""Settings""	TEXT NOT NULL,
	PRIMARY KEY(""Name"")
);");
                    return true;
                }
                catch (SqliteException)
                {
                    return false;
                }
            }
            
            bool TryMigrateProgramSets()
            {
                try
                {
                    // Copies the ProgramSet value of the first Settings row under the name
                    // 'ProgramSetConfigurations'. The column is dropped only after the copy
                    // succeeded; if Settings has no such column, the first statement throws and
                    // nothing changes.
                    Database.ExecuteSqlRaw(@"INSERT INTO Configurations SELECT 'ProgramSetConfigurations', ProgramSet FROM Settings LIMIT 1");
                    Database.ExecuteSqlRaw(@"ALTER TABLE Settings DROP COLUMN ProgramSet");
                    return true;
                }
                catch (SqliteException)
                {
                    return false;
                }
            }
            
            bool TryMigrateExcelFormat()
            {
                try
                {
                    // Same pattern for the ExcelFormat column; each move has its own try, so one
                    // failing does not stop the other.
                    Database.ExecuteSqlRaw(@"INSERT INTO Configurations SELECT 'ExcelFormatConfiguration', ExcelFormat FROM Settings LIMIT 1");
                    Database.ExecuteSqlRaw(@"ALTER TABLE Settings DROP COLUMN ExcelFormat");
                    return true;
                }
                catch (SqliteException)
                {
                    return false;
                }
            }
            
            try
            {
                // Any SqliteException from this probe is taken to mean the Configurations table is
                // missing and must be created and filled.
                Database.ExecuteSqlRaw(@"select count(*) from Configurations");
            }
            catch (SqliteException)
            {
                // Таблицы Configurations не существует
                // Создаём её и мигрируем настройки
                 if(TryCreateConfigurations())
                 {
                     // Return values are ignored; when Settings lacks an old column,
                     // Configurations simply ends up with fewer rows.
                     TryMigrateProgramSets();
                     TryMigrateExcelFormat();
                 }
            }
            finally
            {
                _upgraded = true;
            }
        }
        
        // WELDAVEX-44 Добавить в WELDAVEX информацию о выгрузках по прослушателю
        private void UpgradeDb_2()
        {
            void TryCreateExportedNso()
            {
                try
                {
                    // The exception filter matches only messages naming the column, so any other
                    // SQLite error escapes to the outer catch, which ends this upgrade.
                    Database.ExecuteSqlRaw(@"SELECT ExportedNso FROM Listeners");
                }
                catch (SqliteException ex) when (ex.Message.Contains("ExportedNso"))
                {
                    // Поля не существует - создаём его
                    Database.ExecuteSqlRaw(@"ALTER TABLE Listeners ADD COLUMN ExportedNso NUMERIC NOT NULL DEFAULT 0");                        
                }
            } 
            
            void TryCreateExportedRf()
            {
                try
                {
                    Database.ExecuteSqlRaw(@"SELECT ExportedRf FROM Listeners");
                }
                catch (SqliteException ex) when (ex.Message.Contains("ExportedRf"))
                {
                    // Поля не существует - создаём его
                    Database.ExecuteSqlRaw(@"ALTER TABLE Listeners ADD COLUMN ExportedRf NUMERIC NOT NULL DEFAULT 0");                        
                }
            } 
            
            // Runs after both columns exist, because it writes into ExportedRf: the old Exported
            // flag becomes the Rf flag and its column is dropped. The filter text 'Exported' also
            // matches errors naming ExportedRf or ExportedNso, which are swallowed too.
            void TryMigrateExported()
            {
                try
                {
                    Database.ExecuteSqlRaw(@"SELECT Exported FROM Listeners");
                    Database.ExecuteSqlRaw(@"UPDATE Listeners SET ExportedRf = Exported");                        
                    Database.ExecuteSqlRaw(@"ALTER TABLE Listeners DROP COLUMN Exported");                        
                }
                catch (SqliteException ex) when (ex.Message.Contains("Exported"))
                {
                    // Нет ни Exported ни ExportedRf - ничего не делаем
                }
            }
            
            try
            {
                TryCreateExportedNso();
                TryCreateExportedRf();
                TryMigrateExported();
            }
            catch (SqliteException)
            {
                // Any remaining SqliteException abandons the rest of this upgrade; the finally
                // block still sets the flag.
                return;
            }
            finally
            {
                _upgraded = true;
            }
        }
        
        // WELDAVEX-48 Перенести атрибуты из модели прослушателя к модели программы
        private void UpgradeDb_3()
        {
            try
            {
                // A missing AttestationDate on ListenerPrograms is taken to mean all three program
                // columns are missing, so they are added together.
                Database.ExecuteSqlRaw(@"SELECT AttestationDate FROM ListenerPrograms");
            }
            catch (SqliteException ex) when (ex.Message.Contains("AttestationDate"))
            {
                // Defaults let NOT NULL columns be added to a table that already has rows; the
                // date default is the text form of DateTime.MinValue.
                Database.ExecuteSqlRaw(@"ALTER TABLE ListenerPrograms ADD COLUMN AttestationDate TEXT NOT NULL DEFAULT '0001-01-01 00:00:00'");                        
                Database.ExecuteSqlRaw(@"ALTER TABLE ListenerPrograms ADD COLUMN Completed NUMERIC NOT NULL DEFAULT 0");                        
                Database.ExecuteSqlRaw(@"ALTER TABLE ListenerPrograms ADD COLUMN ProtocolNumber TEXT NOT NULL DEFAULT ''");
                
                // Copies each listener's attestation date, protocol number and completion flag
                // onto every program row whose ListenerId equals that listener's Id; a listener
                // with two programs gives both rows the same three values.
                Database.ExecuteSqlRaw(@"UPDATE ListenerPrograms
SET
    AttestationDate = l.EducationAttestationDate,
    ProtocolNumber = l.EducationProtocolNumber,
    Completed = l.EducationCompleted
FROM
    (SELECT
         Id,
         EducationAttestationDate,
         EducationProtocolNumber
,         EducationCompleted
     FROM Listeners) as l
WHERE
    ListenerPrograms.ListenerId = l.Id"
                );
            }
            finally
            {
                 _upgraded = true;
            }
        }
        
        /// <summary>
        /// Left empty, so every provider setting comes from the options passed to the constructor.
        /// </summary>
        protected override void OnConfiguring(DbContextOptionsBuilder optionsBuilder)
        {}

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            // One listener owns many programs; ListenerId is required, so a program row cannot
            // exist without its listener.
            modelBuilder
                .Entity<Listener>()
                .HasMany(e => e.Programs)
                .WithOne(e => e.Listener)
                .HasForeignKey(e => e.ListenerId)
                .IsRequired();

            // The enum Name is stored as text in the same key column that UpgradeDb_1 creates with
            // raw SQL and fills with literal names.
            modelBuilder.Entity<Configuration>().Property<ConfigurationEnum>(p => p.Name).HasConversion<string>();
        }
    }
}
