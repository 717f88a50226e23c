/*
 * Builds the tooltip for a glossary term. The handler loads the term with its type, parent and
 * database in one repository call and asks the mediator for the term's badges. It then maps the
 * term into the response, using GetParent for the optional parent term and GetDataSource for the
 * owning database. The term and its parent share the Glossary type name, while each subtype comes
 * from that term's own type code and title.
 */
using Brivitro.Application.Common.Interfaces.Mediator;
using Brivitro.Application.Common.Tools;
using Brivitro.Application.Features.Tooltips.Queries.GetBadgesForObjectTooltip;
using Brivitro.Application.Features.Tooltips.Models;
using Brivitro.Helpers.Extensions;
using Brivitro.Persistence;
using Brivitro.Persistence.Common.Models;
using Brivitro.Repository.EntityFrameworkModel.Models;
using MediatR;
using Brivitro.Shared.Enums;

namespace Brivitro.Application.Features.Tooltips.Queries.GetTermTooltip;

internal sealed class GetTermTooltipQueryHandler(IUnitOfWork unitOfWork, IMediator mediator) : IQueryRequestHandler<GetTermTooltipQuery, GetTermTooltipQueryResponse>
{
    public async Task<Result<GetTermTooltipQueryResponse>> Handle(GetTermTooltipQuery request, CancellationToken cancellationToken)
    {
        // The same Glossary type name serves as the Type of both the term and its parent.
        var title = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Glossary);
        // Parent, term type and database are loaded with the term; the validator has already
        // confirmed that the term exists.
        var result = await unitOfWork.GlossaryEntriesRepository.GetWithTypeParentAndDatabaseByIdAsync(request.ObjectId, cancellationToken);
        // A failed badge query does not fail the tooltip; the response then carries an empty badge
        // list.
        var badges = await mediator.Send(new GetBadgesForObjectTooltipQuery(request.ObjectId, SharedObjectTypeEnum.ObjectType.Glossary), cancellationToken);
        var parent = GetParent(result, title);
        var dataSource = GetDataSource(result);

        // Type pairs the raw type name with a display form made by lowercasing it and then raising
        // its first character.
        GetTermTooltipQueryResponse response = new()
        {
            DisplayName = result.Title,
            Description = result.DescriptionPlain,
            Badges = badges.IsSuccess ? badges.Value : [],
            Parent = parent,
            DataSource = dataSource,
            Type = new(title, title.ToLower().FirstCharToUpper()),
            SubType = new(result.Type.Code, result.Type.Title),
            IconId = result.Type.IconId!.Value,
        };

        // The response reaches the caller as a Result through an implicit conversion.
        return response;
    }

    /// <summary>
    /// A top-level term has no parent, so the result is null rather than an empty reference.
    /// </summary>
    private TermTooltipObjectReference? GetParent(GlossaryTerms term, string termType)
    {
        if (term.Parent is null)
            return null;

        // The parent reference reuses the shared type name passed in as termType, so the parent
        // and the child show the same type.
        return new TermTooltipObjectReference(
            Id: term.Parent.TermId,
            DisplayName: term.Parent.Title,
            Type: new(termType, termType.ToLower().FirstCharToUpper()),
            SubType: new(term.Parent.Type.Code, term.Parent.Type.Title),
            IconId: term.Parent.Type.IconId!.Value
        );
    }

    /// <summary>
    /// The database's class alone gives the Type, while its class and type together give the
    /// SubType, with null as the third argument.
    /// </summary>
    private TooltipObjectReference GetDataSource(GlossaryTerms term)
    {
        return new TooltipObjectReference(
            Id: term.Database.DatabaseId,
            DisplayName: term.Database.Title,
            Type: ClassService.GetClass(term.Database.Class),
            SubType: TypeService.GetType(term.Database.Class, term.Database.Type, null)
        );
    }

}
