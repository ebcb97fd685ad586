create table T_Fwfcj(Id text,kssj datetime,jssj datetime,tqtsts int,jgsj int,jgdw int,tsnr text,sftb bit,tbsj datetime,tsjf text,VersionCode datetime);
alter table T_Jckhxx add column kprqsj datetime;
alter table T_Jcspml add column kprqsj datetime;
alter table T_JdcJcspml add column kprqsj datetime;
