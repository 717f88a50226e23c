-- TO_CHAR(date, 'D') then counts days from Sunday (1) to Saturday (7).
ALTER SESSION SET NLS_TERRITORY = 'AMERICA'
