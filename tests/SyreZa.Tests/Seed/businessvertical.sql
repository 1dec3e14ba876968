-- Test data of the business-vertical tests: an influencer scheme of a territory (5 points for every 10 bought,
-- in force from 1 April 2026).
USE LANRERIAData;
INSERT INTO inf_scheme (ID, TerritoryID, Edate, Qty, Rate)
VALUES ('b7000000-0000-4000-8000-000000000010', 'b7000000-0000-4000-8000-000000000001', '01/04/2026', 10, 5);
