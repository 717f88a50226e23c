/*
 * Exercises three unrelated pieces on hand-built input: ImageService.Resize on PNG data URLs drawn
 * with SkiaSharp, the walk over DataColumnsFlows whose inflow and outflow are the same procedure,
 * and RatingService.GetForColumns over a table seeded in the test database. The rating test writes
 * its rows through one context and reads them through a second one. The caller's identity comes
 * from the ICurrentUserService that RepositoryServices registers for the seeded user's id, which
 * is how the service picks out that user's own rating.
 */
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.Services.Settings;
using Brivitro.Repository.Services.SqlServer.Features.DataLineage.Utils;
using Brivitro.Repository.Services.SqlServer.Features.Feedback.Services.Widgets;
using Brivitro.Repository.Services.SqlServer.Services;
using Brivitro.Shared.Enums;
using Microsoft.Extensions.DependencyInjection;
using SkiaSharp;
using Xunit;

namespace Brivitro.Repository.Services.SqlServer.Tests;

/// <summary>Image scaling, the self-referenced lineage walk and the per-column ratings, on plain input.</summary>
public sealed class ImageLineageAndRatingTests(RepositoryDatabaseFixture database) : IClassFixture<RepositoryDatabaseFixture>
{
    /// <summary>
    /// One timestamp for every seeded row's creation and modification dates.
    /// </summary>
    private static readonly DateTime Now = DateTime.UtcNow;

    /// <summary>
    /// Builds a data URL for a solid PNG of the given size, the form that Resize takes and returns;
    /// the Base64 payload follows the first comma.
    /// </summary>
    private static string Png(int width, int height)
    {
        using var bitmap = new SKBitmap(width, height);
        bitmap.Erase(SKColors.SteelBlue);
        return "data:image/png;base64," + Convert.ToBase64String(SKImage.FromBitmap(bitmap).Encode().ToArray());
    }

    [Fact]
    public void AvatarWithinTheLimitsIsStoredAsGiven()
    {
        string avatar = Png(40, 30);

        // A 40 by 30 image fits inside the limits of 100 passed here, so the identical string
        // comes back rather than a re-encoded one.
        Assert.Equal(avatar, new ImageService().Resize(avatar, 100, true, 100));
    }

    [Fact]
    public void WideImageIsScaledToTheMaximumWidthKeepingItsProportions()
    {
        string scaled = new ImageService().Resize(Png(400, 100), 200, true, 300);

        // Decodes only what follows the first comma of the returned data URL.
        using var bitmap = SKBitmap.Decode(Convert.FromBase64String(scaled[(scaled.IndexOf(',') + 1)..]));
        // Halving the width from 400 to 200 halves the height as well: 100 × 200 / 400 = 50.
        Assert.Equal((200, 50), (bitmap.Width, bitmap.Height));
    }

    /// <summary>
    /// One column-to-column flow inside a single procedure; inflow and outflow are the same object,
    /// which is what the self-referenced walk follows.
    /// </summary>
    private static DataColumnsFlows Flow(DataFlows procedure, int from, int to)
        => new() { Inflow = procedure, Outflow = procedure, InflowColumnId = from, OutflowColumnId = to };

    [Fact]
    public void OutflowsOfAColumnFollowTheChainDownstream()
    {
        var procedure = new DataFlows { ObjectId = 7, ObjectType = "PROCEDURE" };
        var flows = new[] { Flow(procedure, 1, 2), Flow(procedure, 2, 3), Flow(procedure, 4, 1) };

        // Starting at column 1, the walk goes 1→2 and then 2→3. The flow 4→1 only leads into
        // column 1, so 4 is upstream and is left out. The result is sorted because the walk's
        // order is not asserted.
        Assert.Equal(new[] { 2, 3 }, flows.GetSelfReferencedOutflowElementIds(7, "PROCEDURE", [1]).OrderBy(id => id));
    }

    [Fact]
    public void ColumnsThatFeedEachOtherEndTheWalkInBothDirections()
    {
        var procedure = new DataFlows { ObjectId = 7, ObjectType = "PROCEDURE" };
        var flows = new[] { Flow(procedure, 1, 2), Flow(procedure, 2, 1) };

        // The flows 1→2 and 2→1 form a loop, yet both walks finish. Column 1 appears in each
        // result because it is reached again through column 2, unlike the chain above, where the
        // start column is not returned.
        Assert.Equal(new[] { 1, 2 }, flows.GetSelfReferencedInflowElementIds(7, "PROCEDURE", [1]).OrderBy(id => id));
        Assert.Equal(new[] { 1, 2 }, flows.GetSelfReferencedOutflowElementIds(7, "PROCEDURE", [1]).OrderBy(id => id));
    }

    [Fact]
    public async Task EachColumnOfATableCarriesTheUsersOwnRatingOfIt()
    {
        int tableId, firstId, secondId, userId;
        // Rows are saved in dependency order: the database and both users, then the table, then
        // its columns, then the ratings. Each SaveChangesAsync fills in the generated ids that the
        // next step's foreign keys need.
        await using (var context = database.NewContext())
        {
            var db = new Databases { Name = "rated", Title = "rated", Type = "SQLSERVER", CreationDate = Now, LastModificationDate = Now };
            var user = new Licenses { Login = "rater", Name = "rater", Guid = Guid.NewGuid(), CreationDate = Now, LastModificationDate = Now };
            var other = new Licenses { Login = "other_rater", Name = "other_rater", Guid = Guid.NewGuid(), CreationDate = Now, LastModificationDate = Now };
            context.AddRange(db, user, other);
            await context.SaveChangesAsync();
            var table = new Tables { DatabaseId = db.DatabaseId, Name = "orders", Schema = "dbo", ObjectType = "TABLE", Status = "A", CreationDate = Now, LastModificationDate = Now };
            context.Tables.Add(table);
            await context.SaveChangesAsync();
            Columns Column(string name) => new() { TableId = table.TableId, Name = name, Status = "A", CreationDate = Now, LastModificationDate = Now };
            var (first, second) = (Column("order_id"), Column("amount"));
            context.Columns.AddRange(first, second);
            await context.SaveChangesAsync();
            // A rating is a RATING feedback row linked through FeedbackLinks to one column, by the
            // column object type string and the column id.
            void Rate(Licenses by, Columns column, int rating) => context.Feedback.Add(new Feedback
            {
                Type = "RATING", UserId = by.LicenseId, Rating = rating, CreationDate = Now, LastModificationDate = Now,
                FeedbackLinks = { new FeedbackLinks { ObjectType = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Column), ObjectId = column.ColumnId } }
            });
            Rate(user, first, 5);
            Rate(user, second, 2);
            Rate(other, first, 3);
            await context.SaveChangesAsync();
            (tableId, firstId, secondId, userId) = (table.TableId, first.ColumnId, second.ColumnId, user.LicenseId);
        }

        // The provider registers a user with this id as ICurrentUserService, so "rater" is the
        // caller whose own ratings are reported.
        await using var services = RepositoryServices.For(database.ConnectionString, userId);
        await using var ratingContext = database.NewContext();
        var ratings = await new RatingService(ratingContext, services.GetRequiredService<ICurrentUserService>()).GetForColumns(tableId, default);

        // order_id has 5 from rater and 3 from other_rater: 2 votes, average (5 + 3) / 2 = 4.0,
        // own rating 5. amount has only rater's 2: 1 vote, average 2.0, own rating 2.
        Assert.Equal<(int, double?, int?)>((2, 4.0, 5), (ratings[firstId].Votes, ratings[firstId].Average, ratings[firstId].UserRating));
        Assert.Equal<(int, double?, int?)>((1, 2.0, 2), (ratings[secondId].Votes, ratings[secondId].Average, ratings[secondId].UserRating));
    }
}
