/*
 * Pairs a keyword string with an integer count.
 */
namespace Brivitro.Repository.Services.Features.Keyword.DTOS.Similars;

public record KeywordBaseDTO(string Keyword, int Count);
