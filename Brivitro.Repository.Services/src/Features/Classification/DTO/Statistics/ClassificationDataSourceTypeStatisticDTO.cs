/*
 * Extends the object-type classification statistic with the data source's id, name and DBMS; the
 * counts, percentage and object class go to the base, which rounds the percentage.
 */
using Brivitro.Persistence.Common.Models;

namespace Brivitro.Repository.Services.Features.Classification.DTO.Statistics;
public class ClassificationDataSourceTypeStatisticDTO : ClassificationObjectTypeStatisticDTO
{
    public int Id { get; }
    public string DataSourceName { get; }
    public ValueNameDTO Dbms { get; }

    public ClassificationDataSourceTypeStatisticDTO(int id, string dataSourceName, int totalCount, int classifiedCount, decimal percentage, ValueNameDTO dbms, ValueNameDTO objectClass)
        : base(totalCount, classifiedCount, percentage, objectClass)

    {
        Id = id;
        DataSourceName = dataSourceName;
        Dbms = dbms;
    }
}
