CREATE TABLE m_kokyaku (
    id int NOT NULL PRIMARY KEY,
    tel_no nvarchar(20),
    gazou_1 nvarchar(260),
    gazou_2 nvarchar(260),
    gazou_3 nvarchar(260),
    tegaki_1 nvarchar(260),
    tegaki_2 nvarchar(260),
    tegaki_3 nvarchar(260),
    pdf_1 nvarchar(260),
    pdf_2 nvarchar(260),
    pdf_3 nvarchar(260),
    rowver rowversion
);
CREATE TABLE m_gaisen (
    gaisen_tel nvarchar(20) NOT NULL PRIMARY KEY,
    daihyou_tel nvarchar(20),
    youto nvarchar(50)
);
CREATE TABLE tyakushin_rireki (
    taiou_bi nvarchar(20) NOT NULL PRIMARY KEY,
    tel_no nvarchar(20),
    jikyoku_tel_no nvarchar(20),
    youto nvarchar(50),
    id int
);
CREATE TABLE taiou_rireki (
    no int NOT NULL PRIMARY KEY,
    id int NOT NULL,
    taiou_bi nvarchar(20),
    tantousya nvarchar(50),
    naiyou nvarchar(1000)
);
CREATE TABLE mail_rireki (
    id int NOT NULL,
    account nvarchar(1) NOT NULL,
    jyushin_bi nvarchar(20),
    kenmei nvarchar(200),
    uid nvarchar(200),
    mailbox nvarchar(100)
);
CREATE TABLE fax_rireki (
    id int NOT NULL,
    jyushin_bi nvarchar(20),
    kubun nvarchar(10),
    faxid nvarchar(100)
);
