-- The licence key stored for a login that is not deleted; no row when there is none.
SELECT l."key"
FROM dbo.licenses l
WHERE l.login = @login
  AND l.deleted = 'false'
