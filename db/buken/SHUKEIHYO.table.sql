-- 物件DB: K-Collection UdtShukeihyo
CREATE TABLE SHUKEIHYO (
    SHUKEIHYO_NO INT
);
