/*
 * Returns the id of the newly created badge link under the name CertificateLinkId.
 */
namespace Brivitro.Application.Features.Badges.Commands.AddLink;

public record AddLinkCommandResponse(int CertificateLinkId);
