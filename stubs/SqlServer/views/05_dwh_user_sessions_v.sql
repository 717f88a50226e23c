-- Part of the SQL Server stand-in's repository schema (stubs/SqlServer): the log-ins for the usage dashboards,
-- one row per session that did not fail, with its day in the date dimension dwh_dates (a session whose day
-- has no row there is left out) and whether it came from the web portal (product WEB) or the desktop.
CREATE OR REPLACE VIEW dbo.dwh_user_sessions_v AS
SELECT CASE WHEN UPPER(COALESCE(s.product, '')) = 'WEB' THEN 0 ELSE 1 END AS desktop_sessions,
    CASE WHEN UPPER(COALESCE(s.product, '')) = 'WEB' THEN 1 ELSE 0 END AS web_sessions,
    CAST(s.creation_date AS DATE) AS login_date,
    d.date_id AS login_date_id,
    s.login AS user_login
FROM dbo.sessions s
INNER JOIN dbo.dwh_dates d ON CAST(d.date AS DATE) = CAST(s.creation_date AS DATE)
WHERE UPPER(COALESCE(s.status, '')) <> 'FAIL';
