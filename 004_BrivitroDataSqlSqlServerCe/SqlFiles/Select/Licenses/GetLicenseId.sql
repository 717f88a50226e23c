-- The licence (user) id of a login that is not deleted; no row when there is none.
SELECT l.license_id
FROM dbo.licenses l
WHERE l.login = @login
  AND l.deleted = 'false'
