CREATE TABLE Users (Id INTEGER PRIMARY KEY AUTOINCREMENT, username TEXT, password TEXT, name TEXT, role TEXT, path TEXT);
CREATE TABLE Quotes (Id INTEGER PRIMARY KEY AUTOINCREMENT, quote_text TEXT, category TEXT, user_id INTEGER, author_name TEXT, status TEXT, timestamp BLOB);
INSERT INTO Users (Id, username, password, name, role) VALUES (17, 'admin', '1WXju2TigOcU0Kq+/Iev8g==:Vox/aKr2b326k6mCm/gjT7DkPp0=', 'Admin', 'admin');
