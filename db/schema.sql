-- The ForumProj database in PostgreSQL. Identity columns come last: the pages' inserts
-- without a column list fill the columns before them.
CREATE TABLE UserRegInfo (
    UserFirstName text,
    UserLastName text,
    UserGender text,
    UserAddress text,
    UserPhNo bigint,
    UserDOB date,
    DateJoined date,
    ImgName text,
    ImgPath text,
    UserId serial PRIMARY KEY
);

CREATE TABLE UserAccessInfo (
    UserId int REFERENCES UserRegInfo,
    UserName text,
    Password text
);

CREATE TABLE UserProfileInfo (
    UserId int REFERENCES UserRegInfo,
    Status text DEFAULT ' '
);

CREATE TABLE RandomTopicsList (
    TopicName text,
    TopicDescription text,
    TopicContent text,
    UserId int REFERENCES UserRegInfo,
    TopicId serial PRIMARY KEY
);

CREATE TABLE RandomTopicComments (
    TopicId int REFERENCES RandomTopicsList,
    UserId int REFERENCES UserRegInfo,
    CommentContent text,
    CommentId serial PRIMARY KEY
);

CREATE TABLE MainTopicsList (
    TopicName text,
    TopicDescription text,
    TopicContent text,
    UserId int REFERENCES UserRegInfo,
    TopicId serial PRIMARY KEY
);

CREATE TABLE MainTopicComments (
    TopicId int REFERENCES MainTopicsList,
    UserId int REFERENCES UserRegInfo,
    CommentContent text,
    CommentId serial PRIMARY KEY
);
