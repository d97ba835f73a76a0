-- 物件DB: K-Collection UdtRepCheck
CREATE TABLE REP_CHECK (
    CHECK_NO INT
);
