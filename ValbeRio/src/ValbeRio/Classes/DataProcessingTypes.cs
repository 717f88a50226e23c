// The client's files name PrepareValue, CustomFieldRow and CustomFieldContainer unqualified (ValbeRio.Classes,
// ValbeRio.Classes.Synchronize, ValbeRio.Tools.CustomFields); they stand in the data-processing library (Brivitro.DataProcessing):
// joined here for the whole ValbeRio assembly instead of second copies.
global using Brivitro.DataProcessing.Classes;
global using Brivitro.DataProcessing.Synchronize.Classes;
global using Brivitro.DataProcessing.CustomFields;
