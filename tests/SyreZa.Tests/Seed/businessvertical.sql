-- Test data of the business-vertical tests: an influencer scheme of a territory (5 points for every 10 bought,
-- in force from 1 April 2026).
USE LANRERIAData;
INSERT INTO inf_scheme (ID, TerritoryID, Edate, Qty, Rate)
VALUES ('b7000000-0000-4000-8000-000000000010', 'b7000000-0000-4000-8000-000000000001', '01/04/2026', 10, 5);

-- A knitted-fabric item sub-group: the yarn/fabric shade analysis makes its fabric items under it.
INSERT INTO MstItemSubGroup (ID, Name, Code, Category)
VALUES ('b7000000-0000-4000-8000-000000000020', 'Knitted Fabric', 'KF', 0);
