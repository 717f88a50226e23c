-- The licence (user) id of a login that is not deleted; no row when there is none.
SELECT l.license_id
FROM licenses l
WHERE l.login = @login
  AND CAST(l.deleted AS int) = 0
