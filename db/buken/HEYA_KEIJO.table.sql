-- 物件DB: UdtHeyaKeijoInf
CREATE TABLE HEYA_KEIJO (
    HEYA_NO INT
);
