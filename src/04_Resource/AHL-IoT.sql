-- The monitor's database on MariaDB, which stands in for the SQL Server database the program was
-- written for. FrmMain adds the frame columns of AHL.xml to Up, Down and Device when it starts.
CREATE DATABASE IF NOT EXISTS AHL_IoT CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'ahl'@'localhost' IDENTIFIED BY 'ahl';
CREATE USER IF NOT EXISTS 'ahl'@'127.0.0.1' IDENTIFIED BY 'ahl';
GRANT ALL PRIVILEGES ON AHL_IoT.* TO 'ahl'@'localhost';
GRANT ALL PRIVILEGES ON AHL_IoT.* TO 'ahl'@'127.0.0.1';
USE AHL_IoT;

-- Frames from the terminals, replies to them, and the devices' basic parameters.
CREATE TABLE IF NOT EXISTS Up (ID INT AUTO_INCREMENT PRIMARY KEY);
CREATE TABLE IF NOT EXISTS Down (ID INT AUTO_INCREMENT PRIMARY KEY);
CREATE TABLE IF NOT EXISTS Device (ID INT AUTO_INCREMENT PRIMARY KEY);

-- One row a gateway a day; node i+1 is column i+2. States: 0 no reading, 1 seen today, 2 in range, 3 out of range.
CREATE TABLE IF NOT EXISTS State (
    gatewayaddr NVARCHAR(50),
    gatewayhardaddr NVARCHAR(50),
    node1 NVARCHAR(10), node2 NVARCHAR(10), node3 NVARCHAR(10), node4 NVARCHAR(10), node5 NVARCHAR(10),
    node6 NVARCHAR(10), node7 NVARCHAR(10), node8 NVARCHAR(10), node9 NVARCHAR(10), node10 NVARCHAR(10),
    iotime NVARCHAR(20)
);

-- Who gets the node alerts: phone numbers and mail addresses.
CREATE TABLE IF NOT EXISTS Phone (number NVARCHAR(50));
CREATE TABLE IF NOT EXISTS Mail (address NVARCHAR(100));

CREATE TABLE IF NOT EXISTS RunningTime (Time NVARCHAR(50) NOT NULL PRIMARY KEY);
