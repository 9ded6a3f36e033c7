-- The history table that the query history writes to, made in the history database when it is
-- not there.
create table "QueryHistory" (
    "ExecutingTime" varchar(27),
    "ExecutedTime" varchar(27),
    "UserName" varchar(256),
    "ServerName" varchar(512),
    "DatabaseName" varchar(256),
    "QueryText" text,
    "ErrorDescription" text
)
