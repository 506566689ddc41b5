/*
 * Reads and writes application settings kept in the database. Three configurations are stored as
 * JSON text in Configurations rows keyed by a ConfigurationEnum name, and the general
 * configuration lives in the first row of Settings. Each getter deserializes its row and returns
 * the type's Empty value when the row is missing, the JSON is null or the resulting collection has
 * no items. Each saver overwrites the row it finds or adds a new one, then calls SaveChanges at
 * once, so every save is its own database write.
 */
using Weldavex.Common.Services.Db;
using Weldavex.Domain;
using Weldavex.Domain.Configuration;
using Weldavex.Domain.Entity;
using Microsoft.EntityFrameworkCore;
using System.Text.Json;

namespace Weldavex.Core.Services.Db.Impl
{
    public class ConfigurationRepo : IConfigurationRepo
    {
        /// <summary>
        /// Shared by every method; the save methods change tracked entities in place, so
        /// SaveChanges picks up their new Settings text.
        /// </summary>
        private readonly WeldavexDbContext _context;
        public ConfigurationRepo(WeldavexDbContext context)
        {
            _context = context;
        }
        public ExcelFormatConfiguration GetExcelFormatConfiguration()
        {
            var entity = _context.Configurations.FirstOrDefault(i => i.Name == ConfigurationEnum.ExcelFormatConfiguration);
            if (entity == null)
                return ExcelFormatConfiguration.Empty;
            // The stored text is the whole serialized ExcelFormatConfiguration, the same shape
            // SaveExcelFormatConfiguration writes; a JSON null yields a null configuration, which
            // falls back to an empty column list.
            var configuration = JsonSerializer.Deserialize<ExcelFormatConfiguration>(entity.Settings);
            var result = new ExcelFormatConfiguration()
            {
                Columns = configuration?.Columns ?? Array.Empty<ColumnDescription>()
            };
            // A missing row, a null result and an empty column list all end as Empty, so callers
            // cannot tell them apart; for example Settings of {"Columns":[]} gives Count 0 and
            // returns Empty.
            if (result.Columns.Count == 0)
                return ExcelFormatConfiguration.Empty;
            return result;
        }
        public GeneralConfiguration GetGeneralConfiguration()
        {
            // Only the first Settings row is read, untracked, and only its EducationCenterId is
            // carried into a new GeneralConfiguration.
            var r = _context.Settings.AsNoTracking().FirstOrDefault();
            if (r == null)
                return GeneralConfiguration.Empty;
            return new GeneralConfiguration()
            {
                EducationCenterId = r.EducationCenterId
            };
        }
        public ProgramConfiguration GetProgramConfiguration()
        {
            var entity = _context.Configurations.FirstOrDefault(i => i.Name == ConfigurationEnum.ProgramConfigurations);
            if (entity == null)
                return ProgramConfiguration.Empty;
            // Unlike the Excel format, this row holds a bare JSON array of items, as
            // SaveProgramConfiguration writes it; for example Settings of "[]" gives an empty
            // collection, so the method returns Empty.
            var configuration = JsonSerializer.Deserialize<ICollection<ProgramSetItem>>(entity.Settings);
            var result = new ProgramConfiguration()
            {
                ProgramItems = configuration ?? Array.Empty<ProgramSetItem>()
            };
            if (result.ProgramItems.Count == 0)
                return ProgramConfiguration.Empty;
            return result;
        }
        public ProgramSetsConfiguration GetProgramSetsConfiguration()
        {
            var entity = _context.Configurations.FirstOrDefault(i => i.Name == ConfigurationEnum.ProgramSetConfigurations);
            if (entity == null)
                return ProgramSetsConfiguration.Empty;
            // Also a bare JSON array, as SaveProgramSetsConfiguration writes it; null or empty
            // arrays give Empty.
            var configuration = JsonSerializer.Deserialize<ICollection<ProgramSet>>(entity.Settings);
            var result = new ProgramSetsConfiguration()
            {
                ProgramSets = configuration ?? Array.Empty<ProgramSet>()
            };
            if (result.ProgramSets.Count == 0)
                return ProgramSetsConfiguration.Empty;
            return result;
        }
        public void SaveExcelFormatConfiguration(ExcelFormatConfiguration configuration)
        {
            // A found row is tracked, so replacing its Settings below is enough for SaveChanges;
            // otherwise a new row is added.
            var entity = _context.Configurations.FirstOrDefault(i => i.Name == configuration.ConfigurationType);
            if (entity == null)
            {
                entity = new Weldavex.Domain.Entity.Configuration()
                {
                    Name = ConfigurationEnum.ExcelFormatConfiguration,
                    Settings = JsonSerializer.Serialize(configuration)
                };
                _context.Configurations.Add(entity);
            }
            else
            {
                entity.Settings = JsonSerializer.Serialize(configuration);
            }
            _context.SaveChanges();
        }
        public void SaveGeneralConfiguration(GeneralConfiguration configuration)
        {
            // The first Settings row is loaded with tracking so the changed EducationCenterId is
            // saved; a row is added only when none exists.
            var setting = _context.Settings.FirstOrDefault();
            if (setting == null)
            {
                setting = new Weldavex.Domain.Entity.Settings()
                {
                    EducationCenterId = configuration.EducationCenterId
                };
                _context.Settings.Add(setting);
            }
            else
            {
                setting.EducationCenterId = configuration.EducationCenterId;
            }
            _context.SaveChanges();
        }
        public void SaveProgramConfiguration(ProgramConfiguration configuration)
        {
            // Only ProgramItems is serialized, matching the ICollection<ProgramSetItem> that
            // GetProgramConfiguration deserializes.
            var entity = _context.Configurations.FirstOrDefault(i => i.Name == configuration.ConfigurationType);
            if (entity == null)
            {
                entity = new Weldavex.Domain.Entity.Configuration()
                {
                    Name = ConfigurationEnum.ProgramConfigurations,
                    Settings = JsonSerializer.Serialize(configuration.ProgramItems)
                };
                _context.Configurations.Add(entity);
            }
            else
            {
                entity.Settings = JsonSerializer.Serialize(configuration.ProgramItems);
            }
            _context.SaveChanges();
        }
        public void SaveProgramSetsConfiguration(ProgramSetsConfiguration configuration)
        {
            // Same upsert as SaveProgramConfiguration, storing only the ProgramSets array.
            var entity = _context.Configurations.FirstOrDefault(i => i.Name == configuration.ConfigurationType);
            if (entity == null)
            {
                entity = new Weldavex.Domain.Entity.Configuration()
                {
                    Name = ConfigurationEnum.ProgramSetConfigurations,
                    Settings = JsonSerializer.Serialize(configuration.ProgramSets)
                };
                _context.Configurations.Add(entity);
            }
            else
            {
                entity.Settings = JsonSerializer.Serialize(configuration.ProgramSets);
            }
            _context.SaveChanges();
        }
    }
}
