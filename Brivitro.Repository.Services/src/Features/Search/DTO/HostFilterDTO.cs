/*
 * Pairs a host name with the number of search hits on it.
 */
namespace Brivitro.Repository.Services.Features.Search.DTO;

public record HostFilterDTO(string Host, int Count);
