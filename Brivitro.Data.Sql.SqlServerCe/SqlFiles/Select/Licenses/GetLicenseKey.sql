-- The licence key stored for a login that is not deleted; no row when there is none.
SELECT l."key"
FROM licenses l
WHERE l.login = @login
  AND CAST(l.deleted AS int) = 0
