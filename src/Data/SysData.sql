-- SysData.mdb 的表结构与初始数据（Windows 上由真正的 Access 文件 Data\SysData.mdb 提供）
-- 初始用户 admin，密码 123456（userpassword 存 UTF-8 字节的 Base64）
CREATE TABLE sysuser (id INT PRIMARY KEY, susername TEXT, userpassword TEXT, truename TEXT, projectid INT, projectname TEXT, role TEXT,
    zjfunction BIT, cqfunction BIT, userfunction BIT, dlfunction BIT, dlcompany TEXT, state INT);
INSERT INTO sysuser VALUES (1, 'admin', 'MTIzNDU2', '管理员', 1, '收费管理', '管理员', 1, 1, 1, 1, '', 1);
CREATE TABLE pass (ID INTEGER PRIMARY KEY, ccpu TEXT, yourcpu TEXT, service TEXT);
INSERT INTO pass VALUES (1, '', '', '');
CREATE TABLE style (ID INTEGER PRIMARY KEY AUTOINCREMENT, type TEXT, name TEXT, value TEXT);
INSERT INTO style (type, name, value) VALUES ('标准', '字体', '宋体'), ('标准', '字号', '9'), ('标准', '背景色', 'White');
CREATE TABLE colinfo (ID INTEGER PRIMARY KEY AUTOINCREMENT, dtname TEXT, colname TEXT, headtext TEXT, width INT, show BIT);
CREATE TABLE mm (ID INTEGER PRIMARY KEY, pname TEXT);
INSERT INTO mm VALUES (1, '');
