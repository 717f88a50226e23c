-- The most frequent values of profiled columns (ProfilingTopValuesService.GetTopValuesFromDb): the values kept in
-- column_values with their row counts. {@CUSTOM_PARAMETER_COLUMN_IDS} is replaced by "AND column_id in (...)" or
-- by nothing; the caller keeps the columns it asked for and orders by row_count.
SELECT cv.column_id, cv.value, cv.row_count
FROM dbo.column_values cv
WHERE 1 = 1 {@CUSTOM_PARAMETER_COLUMN_IDS}
