-- The point-of-sale database on MariaDB: the database the default connection string names and its login.
-- Run every script of this folder in name order as the database administrator:
--   cat src/Epos/Database/*.sql | mariadb
-- Each script can run again: tables are created when missing, procedures are replaced.
CREATE DATABASE IF NOT EXISTS NewRetailDer CHARACTER SET utf8mb4;

-- "Data Source=.;Initial Catalog=NewRetailDer;User ID=sa;Password=123;" (ReadWriteData.ReadCon's default)
CREATE USER IF NOT EXISTS 'sa'@'localhost' IDENTIFIED BY '123';
CREATE USER IF NOT EXISTS 'sa'@'127.0.0.1' IDENTIFIED BY '123';
GRANT ALL PRIVILEGES ON NewRetailDer.* TO 'sa'@'localhost';
GRANT ALL PRIVILEGES ON NewRetailDer.* TO 'sa'@'127.0.0.1';
FLUSH PRIVILEGES;
