-- LorleVik's tables (SQLite): columns as in src/LorleVik/Model
CREATE TABLE LorleVik_News (
  id INTEGER PRIMARY KEY AUTOINCREMENT,
  uid INTEGER, channelid INTEGER, sortid INTEGER, typelist TEXT,
  title TEXT, subtitle TEXT, color TEXT, strong INTEGER, keywords TEXT, otherurl TEXT,
  content TEXT, description TEXT, img TEXT, file TEXT, source TEXT, author TEXT,
  postdatetime DATETIME DEFAULT CURRENT_TIMESTAMP,
  views INTEGER, downloads INTEGER, comments INTEGER, attachments TEXT, editor TEXT,
  status INTEGER DEFAULT 0, allowcomment INTEGER, allowcopy INTEGER, istop INTEGER
);
CREATE TABLE LorleVik_Article (
  sortid INTEGER PRIMARY KEY,
  title TEXT, img TEXT, description TEXT, content TEXT
);
