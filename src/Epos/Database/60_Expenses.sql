-- Departments, expense categories and the expenses paid out of the till, containers.
-- Part of the point-of-sale database (run with the other scripts of this folder: cat src/Epos/Database/*.sql | mariadb).
USE NewRetailDer;
SET sql_mode = 'NO_ENGINE_SUBSTITUTION';

CREATE TABLE IF NOT EXISTS tblDepartment (
    `ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `Department` VARCHAR(255) NULL,
    `ShowInReport` TINYINT(1) NOT NULL DEFAULT 1,
    `AgeRes` TINYINT(1) NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS tblExpense (
    `ExpenseID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `ExpenseName` VARCHAR(255) NULL,
    `WebAdded` TINYINT(1) NOT NULL DEFAULT 0,
    `WebUpdated` TINYINT(1) NOT NULL DEFAULT 0,
    `Deleted` TINYINT(1) NOT NULL DEFAULT 0
);

-- (sic: the data reset names it tblExpesneDetails)
CREATE TABLE IF NOT EXISTS tblExpesneDetails (
    `ExpenseDetailID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `ExpenseID` INT NULL,
    `Amount` DOUBLE NOT NULL DEFAULT 0,
    `UserID` INT NULL,
    `MachineName` VARCHAR(255) NULL,
    `Reason` VARCHAR(500) NULL,
    `ExpenseDate` DATETIME NOT NULL DEFAULT CURRENT_TIMESTAMP,
    `WebAdded` TINYINT(1) NOT NULL DEFAULT 0,
    `WebUpdated` TINYINT(1) NOT NULL DEFAULT 0
);

CREATE TABLE IF NOT EXISTS tblContainer (
    `ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `Weight` DOUBLE NOT NULL DEFAULT 0,
    `Status` TINYINT(1) NOT NULL DEFAULT 1
);
INSERT IGNORE INTO tblContainer (ID, Weight, Status) VALUES (1, 0, 1), (2, 0, 1), (3, 0, 1);

DELIMITER //
CREATE OR REPLACE PROCEDURE sp_Department(
    IN `Mode` INT,
    IN `selectoption` INT,
    INOUT `ID` INT,
    IN `Dep` VARCHAR(255),
    IN `ShowInReport` TINYINT(1),
    IN `AgeRes` TINYINT(1),
    IN `Description` VARCHAR(255))
BEGIN
    -- A new department: the new key comes back in @ID.
    IF Mode = 1 THEN
        INSERT INTO tblDepartment (Department, ShowInReport, AgeRes) VALUES (Dep, IFNULL(ShowInReport, 1), IFNULL(AgeRes, 0));
        SET ID = LAST_INSERT_ID();
    ELSEIF Mode = 2 THEN
        UPDATE tblDepartment d SET d.Department = Dep, d.ShowInReport = IFNULL(ShowInReport, 1), d.AgeRes = IFNULL(AgeRes, 0) WHERE d.ID = ID;
    ELSEIF Mode = 3 THEN
        SELECT d.* FROM tblDepartment d ORDER BY d.Department;
    ELSEIF Mode = 4 THEN
        DELETE FROM tblDepartment WHERE tblDepartment.ID = ID;
    -- Import: the department with this name, made when missing.
    ELSEIF selectoption = 5 THEN
        SET ID = (SELECT MIN(d.ID) FROM tblDepartment d WHERE d.Department = Description);
        IF ID IS NULL THEN
            INSERT INTO tblDepartment (Department) VALUES (Description);
            SET ID = LAST_INSERT_ID();
        END IF;
    END IF;
END//

-- Para2 and Para3 carry a name or an id, as each Para value says.
CREATE OR REPLACE PROCEDURE sp_Expense(
    IN `Para` INT,
    IN `Para2` VARCHAR(255),
    IN `Para3` VARCHAR(255),
    INOUT `ExpenseID` INT)
BEGIN
    -- A new expense category named Para2: the new key comes back in @ExpenseID.
    IF Para = 1 THEN
        INSERT INTO tblExpense (ExpenseName) VALUES (Para2);
        SET ExpenseID = LAST_INSERT_ID();
    -- Category Para2 renamed to Para3.
    ELSEIF Para = 2 THEN
        UPDATE tblExpense e SET e.ExpenseName = Para3, e.WebUpdated = 1 WHERE e.ExpenseID = Para2;
    ELSEIF Para = 3 THEN
        SELECT e.ExpenseID, e.ExpenseName FROM tblExpense e WHERE e.Deleted = 0 ORDER BY e.ExpenseName;
    -- Category Para2 deleted (kept for the web shop until it is told).
    ELSEIF Para = 4 THEN
        UPDATE tblExpense e SET e.Deleted = 1 WHERE e.ExpenseID = Para2;
    -- Web shop: categories to add (5), update (7), delete (9); told they were added (6), updated (8), deleted (10).
    ELSEIF Para = 5 THEN
        SELECT e.ExpenseID, e.ExpenseName FROM tblExpense e WHERE e.WebAdded = 0 AND e.Deleted = 0;
    ELSEIF Para = 7 THEN
        SELECT e.ExpenseID, e.ExpenseName FROM tblExpense e WHERE e.WebAdded = 1 AND e.WebUpdated = 1 AND e.Deleted = 0;
    ELSEIF Para = 9 THEN
        SELECT e.ExpenseID, e.ExpenseName FROM tblExpense e WHERE e.Deleted = 1;
    ELSEIF Para = 6 THEN
        UPDATE tblExpense e SET e.WebAdded = 1, e.WebUpdated = 0 WHERE e.ExpenseID = Para2;
    ELSEIF Para = 8 THEN
        UPDATE tblExpense e SET e.WebUpdated = 0 WHERE e.ExpenseID = Para2;
    ELSEIF Para = 10 THEN
        DELETE FROM tblExpense WHERE tblExpense.ExpenseID = Para2 AND tblExpense.Deleted = 1;
    END IF;
END//

CREATE OR REPLACE PROCEDURE sp_ExpenseDetails(
    IN `Para` INT,
    IN `Para2` VARCHAR(255),
    IN `Para3` VARCHAR(255),
    IN `Para4` VARCHAR(255),
    IN `Para5` VARCHAR(255),
    IN `Para6` VARCHAR(500))
BEGIN
    -- Paid out of the till: category Para2, amount Para3, user Para4, till Para5, reason Para6.
    IF Para = 1 THEN
        INSERT INTO tblExpesneDetails (ExpenseID, Amount, UserID, MachineName, Reason) VALUES (Para2, Para3, Para4, Para5, Para6);
    -- Expense Para2: amount Para3, reason Para4.
    ELSEIF Para = 2 THEN
        UPDATE tblExpesneDetails d SET d.Amount = Para3, d.Reason = Para4, d.WebUpdated = 1 WHERE d.ExpenseDetailID = Para2;
    -- The last expense paid in category Para2.
    ELSEIF Para = 3 THEN
        SELECT d.* FROM tblExpesneDetails d WHERE d.ExpenseID = Para2 ORDER BY d.ExpenseDetailID DESC LIMIT 1;
    ELSEIF Para = 4 THEN
        DELETE FROM tblExpesneDetails WHERE tblExpesneDetails.ExpenseDetailID = Para2;
    -- Web shop: expenses to add (5), update (7); told they were added (6), updated (8).
    ELSEIF Para = 5 THEN
        SELECT d.* FROM tblExpesneDetails d WHERE d.WebAdded = 0;
    ELSEIF Para = 7 THEN
        SELECT d.* FROM tblExpesneDetails d WHERE d.WebAdded = 1 AND d.WebUpdated = 1;
    ELSEIF Para = 6 THEN
        UPDATE tblExpesneDetails d SET d.WebAdded = 1, d.WebUpdated = 0 WHERE d.ExpenseDetailID = Para2;
    ELSEIF Para = 8 THEN
        UPDATE tblExpesneDetails d SET d.WebUpdated = 0 WHERE d.ExpenseDetailID = Para2;
    END IF;
END//

CREATE OR REPLACE PROCEDURE sp_Container(
    IN `Mode` INT,
    IN `ID` INT,
    IN `Weight` DOUBLE,
    IN `Status` TINYINT(1))
BEGIN
    -- A container's weight and state.
    IF Mode = 3 THEN
        UPDATE tblContainer c SET c.Weight = Weight, c.Status = Status WHERE c.ID = ID;
    ELSEIF Mode = 4 THEN
        SELECT c.* FROM tblContainer c ORDER BY c.ID;
    END IF;
END//
DELIMITER ;
