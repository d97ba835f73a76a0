-- 基本情報DB: 図面の排他 (物件・図面ファイルごとに排他中のユーザー)
CREATE TABLE ZUMEN_HAITA (
    BUKEN_NM VARCHAR(255),
    FILE_NM VARCHAR(255),
    USER_NM VARCHAR(255)
);
