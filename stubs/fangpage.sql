-- Stand-in for the FangPage WMS host's tables (SQLite), with a small sample: one app whose index
-- page is the news list, channel 1 with sorts 1 and 2, sort 3 a child of sort 1, two types,
-- user 1 an administrator (roleid 1) and user 2 an editor.
CREATE TABLE FangPage_App (id INTEGER PRIMARY KEY, name TEXT, indexpage TEXT);
CREATE TABLE FangPage_Sort (
  id INTEGER PRIMARY KEY, appid INTEGER, channelid INTEGER, parentid INTEGER, name TEXT,
  types TEXT, subcounts INTEGER, display INTEGER
);
CREATE TABLE FangPage_Type (id INTEGER PRIMARY KEY, name TEXT, display INTEGER);
CREATE TABLE FangPage_User (id INTEGER PRIMARY KEY, name TEXT, roleid INTEGER);
INSERT INTO FangPage_App VALUES (1, '内容资讯', 'newslist.aspx');
INSERT INTO FangPage_Sort VALUES (1, 1, 1, 0, '新闻', '1,2', 1, 1), (2, 1, 1, 0, '公告', '1', 0, 2),
  (3, 1, 1, 1, '国内新闻', '1,2', 0, 1);
INSERT INTO FangPage_Type VALUES (1, '图片', 1), (2, '视频', 2);
INSERT INTO FangPage_User VALUES (1, 'admin', 1), (2, 'editor', 2);
