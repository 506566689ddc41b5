using AutoMapper;
using Weldavex.Domain;
using E = Weldavex.Domain.Entity;

namespace Weldavex.Core.Services;

/// <summary>
/// Соответствие доменной модели и сущностей базы: работодатель и обучение слушателя хранятся в его столбцах
/// Employer* и Education*, программы - в таблице ListenerPrograms.
/// </summary>
public class WeldavexProfile : Profile
{
    public WeldavexProfile()
    {
        // Programs come from Education.Programs. ReverseMap unflattens that path back, so renaming
        // either side breaks both directions.
        CreateMap<Listener, E.Listener>()
            .ForMember(d => d.Programs, o => o.MapFrom(s => s.Education.Programs))
            .ReverseMap();
        CreateMap<ListenerProgram, E.ListenerProgram>().ReverseMap();
        CreateMap<EducationCenter, E.EducationCenter>().ReverseMap();
    }
}
