using AutoMapper;

namespace WinClient.Core.Contracts;

/// <summary>
/// Marks a type that MappingProfile registers by scanning the assembly. The default Mapping maps T
/// to the implementing type member by member; types that need a converter declare their own.
/// </summary>
public interface IMapFrom<T>
{
    void Mapping(Profile profile) => profile.CreateMap(typeof(T), GetType());
}
