-- Users (staff), their groups and each group's rights.
-- Part of the point-of-sale database (run with the other scripts of this folder: cat src/Epos/Database/*.sql | mariadb).
USE NewRetailDer;
SET sql_mode = 'NO_ENGINE_SUBSTITUTION';

CREATE TABLE IF NOT EXISTS tblUserGroup (
    `GroupID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `GroupName` VARCHAR(100) NOT NULL
);

CREATE TABLE IF NOT EXISTS tblUsers (
    `UserID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `UserName` VARCHAR(100) NOT NULL,
    `Password` VARCHAR(100) NULL,
    `GroupID` INT NULL,
    `Wage` DOUBLE NOT NULL DEFAULT 0,
    `Image` LONGBLOB NULL
);

CREATE TABLE IF NOT EXISTS tblUserAccess (
    `ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `GroupID` INT NOT NULL,
    `OperationValue` VARCHAR(255) NOT NULL,
    `Acess` TINYINT(1) NOT NULL DEFAULT 0
);

-- The operations a group can be given a right to (Form_UseExpense checks "CashDrawer").
CREATE TABLE IF NOT EXISTS tblOperation (
    `OperationValue` VARCHAR(255) NOT NULL PRIMARY KEY
);
INSERT IGNORE INTO tblOperation (OperationValue) VALUES ('CashDrawer');

DELIMITER //
CREATE OR REPLACE PROCEDURE sp_User(
    IN `id1` INT,
    INOUT `UserID` INT,
    IN `UserName` VARCHAR(100),
    IN `Password` VARCHAR(100),
    IN `GroupID` INT,
    IN `Wage` DOUBLE,
    IN `Image` LONGBLOB)
BEGIN
    -- A new user: the new key comes back in @UserID.
    IF id1 = 1 THEN
        INSERT INTO tblUsers (UserName, Password, GroupID, Wage, Image) VALUES (UserName, Password, GroupID, IFNULL(Wage, 0), Image);
        SET UserID = LAST_INSERT_ID();
    ELSEIF id1 = 2 THEN
        UPDATE tblUsers u SET u.UserName = UserName, u.Password = Password, u.GroupID = GroupID, u.Wage = IFNULL(Wage, 0), u.Image = Image
        WHERE u.UserID = UserID;
    ELSEIF id1 = 3 THEN
        DELETE FROM tblUsers WHERE tblUsers.UserID = UserID;
    -- The user a password belongs to.
    ELSEIF id1 = 4 THEN
        SELECT u.UserID, u.UserName, u.Password, u.GroupID, u.Wage FROM tblUsers u WHERE u.Password = Password LIMIT 1;
    END IF;
END//

CREATE OR REPLACE PROCEDURE sp_UserGroup(
    IN `id1` INT,
    INOUT `GroupID` INT,
    IN `GroupName` VARCHAR(100),
    IN `OperationValue` VARCHAR(255),
    IN `Acess` TINYINT(1),
    IN `UserID` INT)
BEGIN
    -- A new group: the new key comes back in @GroupID.
    IF id1 = 1 THEN
        INSERT INTO tblUserGroup (GroupName) VALUES (GroupName);
        SET GroupID = LAST_INSERT_ID();
    ELSEIF id1 = 2 THEN
        UPDATE tblUserGroup g SET g.GroupName = GroupName WHERE g.GroupID = GroupID;
    -- A group goes with its rights.
    ELSEIF id1 = 3 THEN
        DELETE FROM tblUserAccess WHERE tblUserAccess.GroupID = GroupID;
        DELETE FROM tblUserGroup WHERE tblUserGroup.GroupID = GroupID;
    -- The group's rights cleared before they are written again (4), one right (5).
    ELSEIF id1 = 4 THEN
        DELETE FROM tblUserAccess WHERE tblUserAccess.GroupID = GroupID;
    ELSEIF id1 = 5 THEN
        INSERT INTO tblUserAccess (GroupID, OperationValue, Acess) VALUES (GroupID, OperationValue, IFNULL(Acess, 0));
    -- The rights of a user's group.
    ELSEIF id1 = 6 THEN
        SELECT a.OperationValue, a.Acess FROM tblUserAccess a JOIN tblUsers u ON u.GroupID = a.GroupID WHERE u.UserID = UserID ORDER BY a.ID;
    -- Every group.
    ELSEIF id1 = 7 THEN
        SELECT g.GroupID, g.GroupName FROM tblUserGroup g ORDER BY g.GroupName;
    -- Every operation with the group's right to it (none for a new group, GroupID 0).
    ELSEIF id1 = 8 THEN
        SELECT o.OperationValue, IFNULL(a.Acess, 0) AS Acess FROM tblOperation o
            LEFT JOIN tblUserAccess a ON a.OperationValue = o.OperationValue AND a.GroupID = GroupID
        ORDER BY o.OperationValue;
    END IF;
END//
DELIMITER ;
